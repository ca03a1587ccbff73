/*
 * Checks how the DataSource setter turns different sources into the chart's ChartsDataLists. The
 * sources are a ChartsDataLists itself, flat lists, nested lists, objects read through the named
 * properties, dictionaries and a DataTable. Probe exposes the converted lists. Dump flattens them
 * to "columns | rows | values", with the values read column by column in row order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace ElroMex.Tests
{
    public class DataSourceTests
    {
        // 子类通过受保护的 Chartslists 看到数据源转换后的结果
        class Probe : ChartsBase
        {
            /// <summary>
            /// Exposes the protected Chartslists, so the tests can read the converted data.
            /// </summary>
            public ChartsDataLists Data { get { return Chartslists; } }
        }

        class Sale
        {
            public string Month { get; set; }
            public string Region { get; set; }
            public double Amount { get; set; }
        }

        static string Dump(ChartsBase chart, object source)
        {
            // Dump only works with a Probe instance, because the cast throws for other charts.
            var probe = (Probe)chart;
            probe.DataSource = source;
            var d = probe.Data;
            // Values are listed column by column, so their order can differ from the source order.
            return string.Join(" ", d.Columns.Select(c => c.Title)) + " | " + string.Join(" ", d.Rows.Select(r => r.Title)) + " | "
                + string.Join(" ", d.Columns.SelectMany(c => d.GetChartsValuesByColumn(c)).Select(v => v.Value));
        }

        [Fact]
        public void ChartsDataListsIsShownAsItIs()
        {
            var lists = new ChartsDataLists();
            lists.Add(new ChartsValue(new ChartsColumn("a"), new ChartsRow("b"), 3), true);
            var probe = new Probe { DataSource = lists };
            // A ChartsDataLists is kept as the same instance, not copied.
            Assert.Same(lists, probe.Data);
        }

        [Fact]
        public void ListOfNumbersGivesOneColumnEach()
        {
            // Each element becomes its own column, named column0, column1 and so on, under a
            // single row called "row". "x" becomes 0, and the decimal 4m reads as 4.
            Assert.Equal("column0 column1 column2 column3 | row | 1 2.5 0 4", Dump(new Probe(), new List<object> { 1, 2.5, "x", 4m }));
        }

        [Fact]
        public void ListOfListsGivesAColumnOfRowsEach()
        {
            var source = new List<List<int>> { new List<int> { 1, 2 }, new List<int> { 3, 4 } };
            // Each inner list becomes a column, and its items become the rows.
            Assert.Equal("column0 column1 | row0 row1 | 1 2 3 4", Dump(new Probe(), source));
        }

        [Fact]
        public void ListOfObjectsIsReadByTheNamedProperties()
        {
            var source = new List<Sale>
            {
                new Sale { Month = "一月", Region = "北", Amount = 5 },
                new Sale { Month = "二月", Region = "北", Amount = 6 },
                new Sale { Month = "一月", Region = "南", Amount = 7 },
            };
            var named = new Probe { ValuesText = "Amount", ColumnsText = "Month", RowsText = "Region" };
            // Distinct Month values become columns and distinct Region values become rows. Read by
            // column, 一月 holds 5 (北) and 7 (南), then 二月 holds 6, giving "5 7 6".
            Assert.Equal("一月 二月 | 北 南 | 5 7 6", Dump(named, source));
            // With only ValuesText set, each item becomes its own column. With nothing set, the
            // result is empty.
            Assert.Equal("column0 column1 column2 | row | 5 6 7", Dump(new Probe { ValuesText = "Amount" }, source));
            Assert.Equal(" |  | ", Dump(new Probe(), source));
            // 属性值为 null: 标题为空, 数值为 0
            Assert.Equal(" |  | 0", Dump(new Probe { ValuesText = "Region", ColumnsText = "Month", RowsText = "Region" }, new List<Sale> { new Sale() }));
        }

        [Fact]
        public void DictionaryKeysNameColumnsOrColumnAndRow()
        {
            // A string key names a column under the single row "row". An array key gives the
            // column and then the row.
            Assert.Equal("a b | row | 1 2", Dump(new Probe(), new Dictionary<string, int> { { "a", 1 }, { "b", 2 } }));
            var keyed = new Hashtable { { new[] { "c0", "r0" }, 1 }, { new[] { "c0", "r1" }, 2 } };
            var d = new Probe { DataSource = keyed }.Data;
            Assert.Equal(2, d[new ChartsColumn("c0"), new ChartsRow("r1")]);
            Assert.Equal(1, d[new ChartsRow("r0"), new ChartsColumn("c0")]);
            // A null value reads as 0, and a null row in an array key gives an empty row title.
            Assert.Equal("a | row | 0", Dump(new Probe(), new Dictionary<string, object> { { "a", null } }));
            Assert.Equal("c0 |  | 1", Dump(new Probe(), new Hashtable { { new object[] { "c0", null }, 1 } }));
        }

        [Fact]
        public void DataTableGivesAColumnForEachDataColumnAndARowForEachDataRow()
        {
            var table = new DataTable();
            table.Columns.Add("A", typeof(double));
            table.Columns.Add("B", typeof(string));
            table.Rows.Add(1.5, "2");
            table.Rows.Add(3, "x");
            // Each DataColumn becomes a column and each DataRow a row. The string "2" reads as 2,
            // and "x" reads as 0.
            Assert.Equal("A B | row0 row1 | 1.5 3 2 0", Dump(new Probe(), table));
        }
    }
}
