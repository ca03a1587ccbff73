/*
 * Exercises ChartsDataLists, the grid of values keyed by column and row titles. It covers adding
 * with and without creating columns and rows, the title and position indexers, selecting by column
 * or row, sums and averages, cloning, the Columns and Rows lists, and removal. Each value is built
 * from fresh column and row objects, so every lookup depends on title equality rather than on
 * shared instances.
 */
using System.Linq;
using Xunit;

namespace ElroMex.Tests
{
    public class ChartsDataListsTests
    {
        static ChartsValue V(string c, string r, double v)
        {
            return new ChartsValue(new ChartsColumn(c), new ChartsRow(r), v);
        }

        // 两列三行, 按列依次加入 (与 BarCharts 的示例数据相同)
        static ChartsDataLists TwoColumnsThreeRows()
        {
            var d = new ChartsDataLists();
            // Adds column by column, giving the order c0 r0, c0 r1, c0 r2, c1 r0, c1 r1, c1 r2
            // with values 0, 1, 2, 10, 11, 12. Their sum is 36.
            foreach (var c in new[] { "c0", "c1" })
                for (int r = 0; r < 3; r++)
                    d.Add(V(c, "r" + r, c == "c0" ? r : 10 + r), true);
            return d;
        }

        [Fact]
        public void AddWithTrueCreatesColumnAndRowAndOverwritesTheSameCell()
        {
            var d = new ChartsDataLists();
            // Adding the same titles twice with create set to true keeps one column, one row and
            // one value. The second value, 7, replaces the first, 1.
            Assert.True(d.Add(V("c0", "r0", 1), true));
            Assert.True(d.Add(V("c0", "r0", 7), true));
            Assert.Equal(new[] { "c0" }, d.Columns.Select(c => c.Title));
            Assert.Equal(new[] { "r0" }, d.Rows.Select(r => r.Title));
            Assert.Equal(1, d.ValuesCount);
            Assert.Equal(7, d[new ChartsColumn("c0"), new ChartsRow("r0")]);
        }

        [Fact]
        public void AddWithoutCreatingRefusesUnknownColumnOrRow()
        {
            var d = new ChartsDataLists();
            d.Add(V("c0", "r0", 1), true);
            // Calling Add with no flag and calling it with false both refuse a column or row that
            // is not yet present. The overload that takes the row first is checked as well.
            Assert.False(d.Add(V("c1", "r0", 2)));
            Assert.False(d.Add(V("c0", "r1", 2), false));
            Assert.False(d.Add(new ChartsRow("r1"), new ChartsColumn("c0"), 2));
            Assert.Equal(1, d.ValuesCount);
            // The (column, row) overload succeeds once both titles are known. It and the (row,
            // column) indexer then reach the same cell.
            Assert.True(d.Add(new ChartsColumn("c0"), new ChartsRow("r0"), 3));
            Assert.Equal(3, d[new ChartsRow("r0"), new ChartsColumn("c0")]);
        }

        [Fact]
        public void IndexersReadAndWriteByTitleAndGiveZeroForUnknownTitles()
        {
            var d = TwoColumnsThreeRows();
            d[new ChartsRow("r1"), new ChartsColumn("c1")] = 42;
            Assert.Equal(42, d[new ChartsColumn("c1"), new ChartsRow("r1")]);
            d[new ChartsColumn("c0"), new ChartsRow("r2")] = 5;
            Assert.Equal(5, d[new ChartsRow("r2"), new ChartsColumn("c0")]);
            // An unknown column title reads as 0. Writing to it leaves the count at 6, so the
            // indexer setter does not create cells.
            Assert.Equal(0, d[new ChartsColumn("x"), new ChartsRow("r0")]);
            d[new ChartsColumn("x"), new ChartsRow("r0")] = 9;
            Assert.Equal(6, d.ValuesCount);
        }

        [Fact]
        public void IntIndexersFollowTheOrderOfAdding()
        {
            var d = TwoColumnsThreeRows();
            // d[4] is the fifth value added, c1 r1 = 11. Index 6 is past the six values and gives
            // null instead of throwing.
            Assert.Equal(11, d[4].Value);
            Assert.Null(d[6]);
            // 列 i 行 j 的值在 i * 行数 + j
            Assert.Equal("c1", d[1, 0].Column.Title);
            Assert.Equal("r0", d[1, 0].Row.Title);
            Assert.Equal(12, d[1, 2].Value);
            Assert.Null(d[2, 0]);
        }

        [Fact]
        public void GetChartsValuesByColumnSelectsAColumnOrARow()
        {
            var d = TwoColumnsThreeRows();
            // Passing a column yields that column in row order. Passing a row yields that row
            // across the columns: r2 holds 2 in c0 and 12 in c1.
            Assert.Equal(new double[] { 10, 11, 12 }, d.GetChartsValuesByColumn(new ChartsColumn("c1")).Select(v => v.Value));
            Assert.Equal(new double[] { 2, 12 }, d.GetChartsValuesByColumn(new ChartsRow("r2")).Select(v => v.Value));
        }

        [Fact]
        public void SumAndAverage()
        {
            var d = TwoColumnsThreeRows();
            // The average is 36 / 6 = 6. An empty list averages to 0 instead of dividing by zero.
            Assert.Equal(36, d.GetSum());
            Assert.Equal(6, d.GetAvg());
            Assert.Equal(0, new ChartsDataLists().GetAvg());
        }

        [Fact]
        public void CloneAndAllSetValueLeaveTheOriginalUntouched()
        {
            var d = TwoColumnsThreeRows();
            var clone = d.Clone();
            // Writing 99 into the clone leaves the original's cell at 0.
            clone[new ChartsColumn("c0"), new ChartsRow("r0")] = 99;
            Assert.Equal(0, d[new ChartsColumn("c0"), new ChartsRow("r0")]);

            // 18 is 6 cells times 3. The percent variant's sum is 72, twice the original 36.
            // Arguments of 0 and -1 both give a sum of 0. The last assertion shows that none of
            // these calls changed d.
            Assert.Equal(18, d.AllSetValue(3).GetSum());
            Assert.Equal(24, d.AllSetValuePercent(2).GetSum() / 3);
            Assert.Equal(0, d.AllSetValuePercent(0).GetSum());
            Assert.Equal(0, d.AllSetValuePercent(-1).GetSum());
            Assert.Equal(36, d.GetSum());
        }

        [Fact]
        public void ColumnsSetterAddsOnlyNewDistinctTitles()
        {
            var d = TwoColumnsThreeRows();
            // The test expects 2 columns after this assignment, and 3 rows after assigning two
            // rows with the same title. After Columns is set to just c2, adding at c2/r0 without
            // creating succeeds, so both c2 and r0 are still known.
            d.Columns = new[] { new ChartsColumn("c1"), new ChartsColumn("c2") }.ToList();
            Assert.Equal(2, d.ColumnsCount);
            d.Rows = new[] { new ChartsRow("r9"), new ChartsRow("r9") }.ToList();
            Assert.Equal(3, d.RowsCount);
            d.Columns = new[] { new ChartsColumn("c2") }.ToList();
            Assert.True(d.Add(V("c2", "r0", 1)));
        }

        [Fact]
        public void ATitleAddedTwiceToTheListsIsKeptOnceWithItsValues()
        {
            var d = TwoColumnsThreeRows();
            // Appending an existing row object, and a new column whose title already exists,
            // leaves the counts at 3 and 2 with all six values. The cell c1/r0 still reads 10.
            d.Rows.Add(d.Rows[0]);
            d.Columns.Add(new ChartsColumn("c1"));
            Assert.Equal(3, d.Rows.Count);
            Assert.Equal(2, d.Columns.Count);
            Assert.Equal(6, d.ValuesCount);
            Assert.Equal(10, d[new ChartsColumn("c1"), new ChartsRow("r0")]);
        }

        [Fact]
        public void RemovingAColumnDropsAllItsValuesTheFirstOneToo()
        {
            // 按行加入, 第一个数值就在被删的列里
            foreach (var last in new[] { "B", "A" })
            {
                // With last = "B", the values are A r1, B r1 and B r2, and removing A leaves 2.
                // With last = "A", the values are A r1, B r1 and A r2, and removing A leaves 1. In
                // both cases the first value added was in A and is gone, so d[0] is in B.
                var d = new ChartsDataLists();
                d.Add(V("A", "r1", 1), true);
                d.Add(V("B", "r1", 2), true);
                d.Add(V(last, "r2", 3), true);
                d.Columns.RemoveAt(0);
                Assert.Equal("B", d[0].Column.Title);
                Assert.Equal(last == "B" ? 2 : 1, d.ValuesCount);
            }
        }

        [Fact]
        public void RowsAndColumnsCompareWithNullByReference()
        {
            // Comparing a row or column with null goes by reference. The last line expects two
            // values whose Row is null to compare equal.
            ChartsRow none = null;
            Assert.False(new ChartsRow("r") == null);
            Assert.True(new ChartsRow("r") != null);
            Assert.True(none == null);
            Assert.False(new ChartsColumn("c") == null);
            Assert.True(new ChartsColumn("c") != null);
            Assert.True(new ChartsValue { Row = null } == new ChartsValue { Row = null });
        }
    }
}
