/*
 * Checks Tool's capital-numeral money text and pinyin initials against fixed examples.
 */
using CalmeVik.BRIMETEC.Common;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    public class ToolTests
    {
        [Theory]
        [InlineData(1234.56, "壹仟贰佰叁拾肆元伍角陆分")]
        [InlineData(100, "壹佰元整")]
        [InlineData(0, "零元整")]
        [InlineData(1005.05, "壹仟零伍元零伍分")]
        [InlineData(100010000.5, "壹亿零壹万元伍角")]
        [InlineData(0.3, "叁角")]
        [InlineData(-12, "负壹拾贰元整")]
        public void GetLargeMoneyWritesCapitalNumerals(double money, string expected)
        {
            // A run of zeros is written once (1005.05), and sums under one yuan have no 元 (0.3).
            Assert.Equal(expected, Tool.GetLargeMoney(money));
        }

        [Theory]
        [InlineData("阿莫西林胶囊", "AMXLJN")]
        [InlineData("维C银翘片", "WCYQP")]
        [InlineData("感冒灵 10g", "GML10G")]
        public void ToChsCodeTakesPinyinInitials(string name, string expected)
        {
            // Non-Chinese characters are kept and uppercased, and spaces are dropped.
            Assert.Equal(expected, Tool.ToChsCode(name));
        }
    }
}
