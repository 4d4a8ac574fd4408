/*
 * Runs the catalog BLL classes against the test database, each test first calling TestDb.Create().
 * The tests check new IDs and codes taken from the current maximum, permission codes grouped by
 * prefix and by role, a single setting change, and drug and fee lookups that turn codes into
 * BaseInfo names.
 */
using System.Data;
using System.Linq;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>Roles, permissions, settings, the two drug dictionaries and clinic fees through their BLL.</summary>
    public class CatalogDalTests
    {
        /// <summary>
        /// Reads the Code column of every row in table order, so the array asserts below check both
        /// which codes come back and their order.
        /// </summary>
        static string[] Codes(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(r => r["Code"].ToString()).ToArray();
        }

        [Fact]
        public void NewIdsAndCodesFollowTheMaximum()
        {
            TestDb.Create();
            RoleBLL roles = new RoleBLL();
            // An empty Role table gives 0, so the first role takes ID 1, which GetMaxID then
            // reports.
            Assert.Equal(0, roles.GetMaxID());
            Role role = new Role();
            role.ID = roles.GetMaxID() + 1;
            role.Name = "收银员";
            roles.Insert(role);
            Assert.Equal(1, roles.GetMaxID());

            DictionaryMdcBLL mdc = new DictionaryMdcBLL();
            DictionaryMdcChsBLL chs = new DictionaryMdcChsBLL();
            Assert.Equal(0, mdc.GetDictionaryMdcMaxNo());
            Assert.Equal(0, chs.GetDictionaryMdcChsMaxNo());
            mdc.Insert(new DictionaryMdc { No = 7, Name = "阿司匹林" });
            chs.Insert(new DictionaryMdcChs { No = 3, Name = "黄芪" });
            Assert.Equal(7, mdc.GetDictionaryMdcMaxNo());
            Assert.Equal(3, chs.GetDictionaryMdcChsMaxNo());

            OutPatientsFeesBLL fees = new OutPatientsFeesBLL();
            Assert.Equal("001", fees.GetNewCode());
            fees.Insert(new OutPatientsFees { Code = "009", Name = "挂号费" });
            // With no rows the new code is "001"; after "009" it is "010", the maximum plus one
            // kept at three digits.
            Assert.Equal("010", fees.GetNewCode());
        }

        [Fact]
        public void PermissionCodesNestByPrefix()
        {
            TestDb.Create();
            PermissionBLL permissions = new PermissionBLL();
            foreach (string code in new[] { "X14", "X1401", "X1402", "Z14", "Z1401" })
            {
                permissions.Insert(new Permission { Code = code, Name = "权限" + code });
            }
            // The expected roots are the short codes X14 and Z14; the sub-items of X14 are the
            // longer codes starting with it, which leaves out Z1401.
            Assert.Equal(new[] { "X14", "Z14" }, Codes(permissions.GetPermissionRoot()));
            Assert.Equal(new[] { "X1401", "X1402" }, Codes(permissions.GetPermissionSubItem("X14")));

            RolePermissionBLL rolePermissions = new RolePermissionBLL();
            foreach (string code in new[] { "X14", "X1401", "Z1401" })
            {
                rolePermissions.Insert(new RolePermission { RoleID = 2, Code = code });
            }
            rolePermissions.Insert(new RolePermission { RoleID = 3, Code = "X1402" });
            // Role 2 holds X14, X1401 and Z1401, while X1402 belongs to role 3, so only X1401 is
            // under X14 here; its Name comes from the Permission row.
            DataTable sub = rolePermissions.GetSubCode(2, "X14");
            Assert.Equal(new[] { "X1401" }, Codes(sub));
            Assert.Equal("权限X1401", sub.Rows[0]["Name"]);
            // Role 2's root list is expected to hold X14 and also Z1401, whose prefix Z14 was
            // never granted to that role.
            Assert.Equal(new[] { "X14", "Z1401" }, Codes(rolePermissions.GetRootCode(2)));

        }

        [Fact]
        public void SettingChangesOnlyItsKey()
        {
            TestDb.Create();
            SysDispositionBLL settings = new SysDispositionBLL();
            // Update returns the number of rows changed, 1 here; ChsCodeLike, also present after
            // TestDb.Create, must keep its value.
            Assert.Equal(1, settings.Update("IsFillCash", "True"));
            Assert.Equal("True", settings.GetSysDisposition("IsFillCash").Rows[0]["Value"]);
            Assert.Equal("False", settings.GetSysDisposition("ChsCodeLike").Rows[0]["Value"]);
        }

        [Fact]
        public void DictionaryLookupsShowNamesAndFindDuplicates()
        {
            TestDb.Create();
            // Both rows share code 000099 but differ in MdsType and NodeType, so a lookup gets the
            // right name only by filtering on the type.
            SQLHelper.ExecuteNonQuery("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','DW','000099','盒')");
            SQLHelper.ExecuteNonQuery("insert into BaseInfo(MdsType,NodeType,Code,Name) values('M','KS','000099','内科')");
            DictionaryMdcBLL mdc = new DictionaryMdcBLL();
            mdc.Insert(new DictionaryMdc { No = 1, BarCode = "6901", Name = "阿司匹林", ChsCode = "ASPL", UnitCode = "000099", Standards = "100mg", ProductionFactoryCode = "000001", IsSysMdc = true });
            mdc.Insert(new DictionaryMdc { No = 2, Name = "阿莫西林", ChsCode = "AMXL", Standards = "250mg", ProductionFactoryCode = "000001" });

            Assert.True(mdc.IsExistDictionaryMdc("阿司匹林", "100mg", "000001"));
            // The duplicate check needs name, standards and factory code all to match; another
            // factory code gives false.
            Assert.False(mdc.IsExistDictionaryMdc("阿司匹林", "100mg", "000002"));
            Assert.Equal("盒", mdc.GetDictionaryMdcByBarCode("6901").Rows[0]["Unit"]);
            Assert.Equal(2, mdc.GetDictionaryMdcByChsCode("A").Rows.Count);
            // Only the entry without IsSysMdc set is expected from GetNewDictionaryMdc.
            Assert.Equal("阿莫西林", mdc.GetNewDictionaryMdc().Rows.Cast<DataRow>().Single()["Name"]);

            OutPatientsFeesBLL fees = new OutPatientsFeesBLL();
            fees.Insert(new OutPatientsFees { Code = "001", Name = "静脉注射费", ChsCode = "JMZS", SubjectStudioCode = "000099" });
            // Code 000099 gives 内科 here, the department row, where the drug unit lookup above gave
            // 盒.
            Assert.Equal("内科", fees.GetOutPatientsFeesByCode("001").Rows[0]["SubjectStudio"]);
            Assert.Single(fees.GetOutPatientsFeesByChs("JM").Rows);
        }
    }
}
