/*
 * Populates the function menu and opens each module. Every item's enabled state comes from a flag
 * of the StartPermission given to the main form, except the drug-regulator data interface, which
 * is always enabled. Purchase-plan and maintenance windows report progress to the status bar
 * through Completing. The three Chinese-medicine stock-in items share one modal edit dialog, while
 * the other items open modeless windows owned by the main form.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.EnterStorage;
using CalmeVik.BRIMETEC.Windows.InPlan;
using CalmeVik.BRIMETEC.Windows.Maintenance;
using CalmeVik.BRIMETEC.Windows.POS;
using CalmeVik.BRIMETEC.Windows.SFDA;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 主窗体的功能菜单
    /// </summary>
    public partial class MainFrm
    {
        private void InitModules()
        {
            AddModule(mnuModule, "mnuSellMedicine", "门诊销售(&S)", startPermission.Sell, delegate { ShowSellMedicine(); });
            AddModule(mnuModule, "mnuInterPlan", "采购计划(&P)", startPermission.InPlan, delegate
            {
                InterPlanFrm frm = new InterPlanFrm();
                frm.Completed += new InterPlanFrm.CompleteHandler(this.Completing);
                ShowModule(frm);
            });
            // Both stock-in items share the InStorage flag and start from a blank slip; only the
            // mode handed to the dialog differs.
            AddModule(mnuModule, "mnuInChsStorage", "中药入库(&I)", startPermission.InStorage, delegate { InChsStorage(true); });
            AddModule(mnuModule, "mnuInChsStorageWait", "中药入库登记(&W)", startPermission.InStorage, delegate { InChsStorage(false); });
            // A new list window is built on every click, so several can be open at once.
            AddModule(mnuModule, "mnuInChsStorageList", "中药入库单(&L)", startPermission.InStorage, delegate { ShowModule(InChsStorageList()); });
            AddModule(mnuModule, "mnuMaintenance", "库存养护(&K)", startPermission.CheckStorage, delegate
            {
                MaintenanceFrm frm = new MaintenanceFrm();
                frm.Completed += new MaintenanceFrm.CompleteHandler(this.Completing);
                ShowModule(frm);
            });
            AddModule(mnuModule, "mnuSFDA", "药监局数据接口(&D)", true, delegate { ShowModule(new SFDAFrm()); });
        }

        /// <summary>
        /// 门诊销售；交接班后状态栏显示接班的操作员
        /// </summary>
        private void ShowSellMedicine()
        {
            SellMedicine frm = new SellMedicine();
            frm.Logout += delegate { ShowUser(); };
            ShowModule(frm);
        }

        /// <summary>
        /// 新的中药入库单：审核并入库，或登记为等待入库
        /// </summary>
        private void InChsStorage(bool isCreate)
        {
            InChsStorage(NewInChsStorageView(), isCreate);
        }

        /// <summary>
        /// 今天的入库单号下的空白中药入库
        /// </summary>
        private static InChsStorageView NewInChsStorageView()
        {
            InChsStorageView view = new InChsStorageView();
            view.Worker = "";
            // The slip number is "RZ", then the date as yyMMdd, then a fixed "000", so every blank
            // slip made on the same day gets the same number.
            view.InStorageID = "RZ" + DateTime.Now.ToString("yyMMdd") + "000";
            return view;
        }

        /// <summary>
        /// 中药入库窗体：isCreate 为审核并入库，否则编辑后仍等待入库
        /// </summary>
        private void InChsStorage(InChsStorageView view, bool isCreate)
        {
            // The using block disposes the dialog once ShowDialog returns. The permission object
            // is built with true on every call, whatever the start permission says.
            using (InChsStorageEdit frm = new InChsStorageEdit(view, new InStoragePermission(true), isCreate))
            {
                frm.ShowDialog(this);
            }
        }
    }
}
