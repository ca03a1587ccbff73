/*
 * Shows a pie, bar and line chart, each fed a different data source type, laid left to right by
 * setting each Location from the previous chart's Right edge. With a folder argument, all three
 * are saved as PNG before the window opens, and the form is sized to enclose them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElroMex;

namespace ElroMex.Example
{
    /// <summary>
    /// 示例: 一个窗体显示饼形图、条形图和折线图, 各用一种数据源;
    /// 给出一个文件夹作参数时, 另把三个图表存为 PNG.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            //IList: 每个数字一列
            PieCharts pie = new PieCharts();
            pie.Title = "季度销量";
            pie.DataSource = new List<double> { 52, 35, 68, 80 };

            //DataTable: 每个字段一列, 每条记录一行
            DataTable table = new DataTable();
            table.Columns.Add("北区", typeof(double));
            table.Columns.Add("南区", typeof(double));
            table.Rows.Add(24, 56);
            table.Rows.Add(13, 86);
            table.Rows.Add(46, 43);
            BarCharts bar = new BarCharts();
            bar.Title = "各区销量";
            bar.DataSource = table;
            bar.Location = new Point(pie.Right, 0);

            //IDictionary: 键为 [列, 行]
            Dictionary<string[], double> months = new Dictionary<string[], double>();
            string[] names = { "一月", "二月", "三月", "四月" };
            for (int i = 0; i < names.Length; i++)
            {
                // Each key is a new array, and arrays compare by reference, so no two entries
                // collide; income rises 40, 52, 64, 76 while expense falls 70, 61, 52, 43.
                months.Add(new[] { "收入", names[i] }, 40 + i * 12);
                months.Add(new[] { "支出", names[i] }, 70 - i * 9);
            }
            LineCharts line = new LineCharts();
            line.Title = "月度收支";
            line.DataSource = months;
            line.Location = new Point(bar.Right, 0);

            if (args.Length > 0)
            {
                // The folder is created first so the saves below can write into it; an existing
                // folder is left as is.
                Directory.CreateDirectory(args[0]);
                pie.SaveImage(Path.Combine(args[0], "pie.png"));
                bar.SaveImage(Path.Combine(args[0], "bar.png"));
                line.SaveImage(Path.Combine(args[0], "line.png"));
            }

            Form form = new Form();
            form.Text = "ElroMex";
            // The width ends at the rightmost chart, and the height takes the tallest of the
            // three.
            form.ClientSize = new Size(line.Right, Math.Max(pie.Bottom, Math.Max(bar.Bottom, line.Bottom)));
            form.Controls.AddRange(new Control[] { pie, bar, line });
            Application.Run(form);
        }
    }
}
