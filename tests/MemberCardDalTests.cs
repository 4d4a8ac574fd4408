/*
 * These tests check member cards and related records through MemberCardBLL and two other BLL
 * classes, with each test creating its own fresh database. Card builds a member with fixed
 * contact, date, discount and state fields, and Row re-reads that member by identity so each
 * assertion sees what was stored. They cover cash and points updates, card states, phone lookup,
 * removal of logged-out cards with their records, top-up and consumption queries, and backup,
 * restore and drop of the current batch.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>Member cards with their top-ups and consumption, prescriptions and the backup trio, through the BLL.</summary>
    public class MemberCardDalTests
    {
        const string Identity = "110101199001011234";
        static readonly DateTime Day = new DateTime(2026, 3, 5);
        /// <summary>
        /// A single BLL instance serves every call in a test. Each test still starts from its own
        /// TestDb.Create.
        /// </summary>
        readonly MemberCardBLL members = new MemberCardBLL();

        static MemberCard Card(string id, string identity)
        {
            // The card state "0" reads back as 正常. Sex is never set, yet the tests expect 女, and a
            // year-1753 birthday comes back as a formatted date string.
            return new MemberCard { Id = id, Name = "王芳", IdentityCard = identity, Telephone = "6612345", Mobilephone = "13800000000",
                Birthday = new DateTime(1753, 1, 1), LoginDate = Day, StateChangeDate = Day, Discount = 95, CardState = "0", IsEffective = true };
        }

        DataRow Row()
        {
            // The lookup is repeated on every call, so Rows[0] reflects the latest update and
            // throws if the card is gone.
            return members.GetMemberCardByIdentity(Identity).Rows[0];
        }

        [Fact]
        public void CardBalancePointsAndStates()
        {
            TestDb.Create();
            members.Insert(Card("0001", Identity));
            Assert.True(members.IsExistIdentity(Identity));
            Assert.Equal("正常", Row()["CardState"]);
            Assert.Equal("女", Row()["Sex"]);
            Assert.Equal("1753-01-01", Row()["Birthday"]);

            // The two-argument Update adds to the cash: 50 plus 25.5 gives 75.5.
            members.Update(Identity, 50f);
            members.Update(Identity, 25.5f);
            Assert.Equal(75.5, Convert.ToDouble(Row()["Cash"]));
            // A card ID that does not match the identity updates nothing and returns 0.
            Assert.Equal(0, members.Update("0002", Identity, 1f, 1f));
            // This overload replaces the cash and points rather than adding: the cash becomes 60,
            // not 135.5.
            members.Update("0001", Identity, 60f, 12f);
            Assert.Equal(60.0, Convert.ToDouble(Row()["Cash"]));
            Assert.Equal(12.0, Convert.ToDouble(Row()["Fraction"]));
            Assert.Single(members.GetMemberAutoFraction(12f).Rows);
            Assert.Single(members.GetMemberCard("where Fraction>=10 and Name='王芳'").Rows);

            // Both the mobile number and the telephone number find the card. An empty string finds
            // nothing.
            Assert.Single(members.GetMemberCardByPhone("13800000000").Rows);
            Assert.Single(members.GetMemberCardByPhone("6612345").Rows);
            Assert.Empty(members.GetMemberCardByPhone("").Rows);

            // State '1' with false reads back as 挂失 and lists the card in the state report.
            // Setting '0' with true restores 正常 and removes it from that list.
            members.Update(Identity, false, '1', Day, "admin");
            Assert.Equal("挂失", Row()["CardState"]);
            Assert.Single(members.GetMemberCardsStateInfo().Rows);
            members.Update(Identity, true, '0', Day, "admin");
            Assert.Equal("正常", Row()["CardState"]);
            Assert.Empty(members.GetMemberCardsStateInfo().Rows);
        }

        [Fact]
        public void AdjustMemberRemovesLoggedOutCardsWithTheirRecords()
        {
            TestDb.Create();
            foreach (string identity in new[] { Identity, "220" })
            {
                string card = identity == Identity ? "0001" : "0002";
                members.Insert(Card(card, identity));
                members.InsertMemberFillCash(new MemberFillCash { CardID = card, IdentityCard = identity, Cash = 10f, Date = Day, Worker = "C1" });
                members.Insert(new MemberConsumption { CardID = card, IdentityCard = identity, ConsumptionID = "F" + identity, Consumption = 8f });
            }
            // Only the first card gets state '2'. AdjustMember must remove it with its top-up and
            // consumption rows and keep the second card's rows.
            members.Update(Identity, false, '2', Day, "admin");

            members.AdjustMember();

            Assert.False(members.IsExistIdentity(Identity));
            Assert.Empty(members.GetMemberConsumption("0001", Identity).Rows);
            Assert.Empty(members.GetMemberFillCashByID("0001").Rows);
            Assert.True(members.IsExistIdentity("220"));
            Assert.Single(members.GetMemberConsumption("0002", "220").Rows);
            Assert.Single(members.GetMemberFillCashByID("0002").Rows);
        }

        [Fact]
        public void FillCashAndConsumptionRecords()
        {
            TestDb.Create();
            members.Insert(Card("0001", Identity));
            members.InsertMemberFillCash(new MemberFillCash { CardID = "0001", IdentityCard = Identity, Cash = 20f, Surplus = -20f, Date = Day, Worker = "H1" });
            members.InsertMemberFillCash(new MemberFillCash { CardID = "0001", IdentityCard = Identity, Cash = 30f, Date = Day.AddHours(15), Worker = "C1" });
            members.InsertMemberFillCash(new MemberFillCash { CardID = "0001", IdentityCard = Identity, Cash = 5f, Date = Day.AddDays(-1), Worker = "H1" });
            // The first H1 row for this day carries 20. The day-earlier H1 top-up of 5 must not be
            // that row.
            Assert.Equal(20.0, Convert.ToDouble(members.GetUserMemberFillCash("H1", Day).Rows[0]["Cash"]));
            Assert.Equal(30.0, Convert.ToDouble(members.GetUserFillMemberCash("1", Day).Rows[0]["Cash"]));

            // These rows chain the fee ID through the retail item and its barcode to a drug name,
            // so that the name search at the end can find the member.
            SQLHelper.ExecuteNonQuery("insert into ItemFees(ID,PayDate) values('F001',cdate('2026-03-05'))");
            SQLHelper.ExecuteNonQuery("insert into RetailFees(FeesID,ItemID) values('F001','X0001')");
            SQLHelper.ExecuteNonQuery("insert into Retail(BarCode,ConsumptionID) values('6901','X0001')");
            SQLHelper.ExecuteNonQuery("insert into MdcRoom(BarCode,Name) values('6901','阿司匹林')");
            members.Insert(new MemberConsumption { CardID = "0001", IdentityCard = Identity, ConsumptionID = "F001", Consumption = 80f, Fraction = 8f });
            // A return subtracts points and amount: 8 minus 3 leaves 5 points, and 80 minus 30
            // leaves 50.
            members.ReturnMemberConsumption("F001", 3f, 30f);
            MemberConsumption consumption = members.GetMemberConsumption("F001");
            Assert.Equal(Identity, consumption.IdentityCard);
            Assert.Equal(5f, consumption.Fraction);
            Assert.Equal(50f, consumption.Consumption);
            // A one-day range on the insert day finds the record. The two following days find
            // none.
            Assert.Single(members.GetMemberConsumption("0001", Identity, Day, Day).Rows);
            Assert.Empty(members.GetMemberConsumption("0001", Identity, Day.AddDays(1), Day.AddDays(2)).Rows);
            Assert.Equal(Identity, members.GetMemberCardByDrugName("司匹").Rows[0]["IdentityCard"]);
        }

        [Fact]
        public void BackupTrioRestoresRowsAndPrescriptionShowsBatches()
        {
            TestDb.Create();
            OutContactShopBLL shops = new OutContactShopBLL();
            shops.Insert("X0001", "S1");
            shops.Insert("X0002", "S2");
            RegisterPrescribeBLL prescribes = new RegisterPrescribeBLL();
            prescribes.Insert(new RegisterPrescribe { ConsumptionID = "X0001", Name = "李四", Age = 40, RegDate = Day, Doctor = "张医生" });

            shops.BackUpCurBatch();
            prescribes.BackUpCurBatch();
            shops.Delete();
            prescribes.Delete();
            // The restores report the rows put back: 2 shops and 1 prescription.
            Assert.Equal(2, shops.RestoreCurBatch());
            Assert.Equal(1, prescribes.RestoreCurBatch());
            Assert.Equal("张医生", prescribes.GetRegisterPrescribe("X0001").Rows[0]["Doctor"]);
            shops.DropCurBatch();
            prescribes.DropCurBatch();
            // After the backup is dropped, restoring throws.
            Assert.ThrowsAny<Exception>(() => shops.RestoreCurBatch());

            // The retail row and the batch share barcode 6901, and the test expects the batch
            // number to be found through consumption X0001.
            SQLHelper.ExecuteNonQuery("insert into Retail(BarCode,[Count],ConsumptionID,InStorageDate) values('6901',2,'X0001',cdate('2026-03-05'))");
            SQLHelper.ExecuteNonQuery("insert into MdcBatch(BarCode,BatchNumber,InStorageDate) values('6901','B26',cdate('2026-03-05'))");
            Assert.Equal("B26", prescribes.GetRetailBatch("X0001").Rows[0]["BatchNumber"]);
        }
    }
}
