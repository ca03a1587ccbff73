/*
 * Holds chart data as a grid: a list of column headers, a list of row headers and a flat list of
 * values, each tied to one column and one row. Lookups, enumeration and ValuesCount first prune
 * values whose column or row title is no longer registered, and reading Columns or Rows drops
 * duplicate headers, so the three lists are reconciled lazily rather than on each change. The Add
 * methods and the indexers store values only for registered headers, except the auto-add overload;
 * adding to an occupied cell overwrites its number instead of storing a second value. Clone and
 * the AllSet methods return new instances and leave this one unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElroMex
{
    public class ChartsDataLists
    {
        /// <summary>
        /// Flat store of cells; each ChartsValue carries its own row and column, and insertion
        /// order is the order seen by the integer indexers and by enumeration.
        /// </summary>
        private List<ChartsValue> values;
        /// <summary>
        /// Registered column headers; HasColumn matches against them by Title.
        /// </summary>
        private List<ChartsColumn> columns;
        private List<ChartsRow> rows;

        public ChartsDataLists()
        {
            values = new List<ChartsValue>();
            rows = new List<ChartsRow>();
            columns = new List<ChartsColumn>();
        }

        /// <summary>
        /// Reads or writes the number at a row and column. The getter returns 0 when either header
        /// is unregistered or the cell has no value, so a missing cell and a stored zero look the
        /// same. The setter does nothing for unregistered headers, appends a new value for an empty
        /// cell, and otherwise overwrites every stored value matching both headers.
        /// </summary>
        public double this[ChartsRow r, ChartsColumn c]
        {
            get
            {
                // Prune first so a value whose header was removed cannot be read.
                AnewDataValue();
                if (HasColumn(c) && HasRow(r))
                {
                    ChartsValue cv = GetChartsValueByColumnAndRow(r, c);
                    if (cv == null)
                    {
                        return 0;
                    }
                    return GetChartsValueByColumnAndRow(c, r).Value;
                }
                else
                    return 0;
            }
            set
            {
                this.AnewDataValue();
                if (HasColumn(c) && HasRow(r))
                {
                    ChartsValue cv = GetChartsValueByColumnAndRow(r, c);
                    if (cv == null)
                    {
                        values.Add(new ChartsValue(r, c, value));
                    }
                    else
                    {
                        foreach (var v in values)
                        {
                            if (v.Column == c && v.Row == r)
                            {
                                v.Value = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通过列标题取得出数据值
        /// </summary>
        public double this[ChartsColumn c, ChartsRow r]
        {
            // Same behaviour as the row-first indexer; only the argument order differs, so callers
            // may pass the headers either way round.
            get
            {
                AnewDataValue();
                if (HasColumn(c) && HasRow(r))
                {
                    ChartsValue cv = GetChartsValueByColumnAndRow(r, c);
                    if (cv == null)
                    {
                        return 0;
                    }
                    return GetChartsValueByColumnAndRow(c, r).Value;
                }
                else
                    return 0;
            }
            set
            {
                this.AnewDataValue();
                if (HasColumn(c) && HasRow(r))
                {
                    ChartsValue cv = GetChartsValueByColumnAndRow(c, r);
                    if (cv == null)
                    {
                        values.Add(new ChartsValue(r, c, value));
                    }
                    else
                    {
                        foreach (var v in values)
                        {
                            if (v.Column == c && v.Row == r)
                            {
                                v.Value = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value at its position in insertion order after pruning, or null when the
        /// index is outside 0..Count-1.
        /// </summary>
        public ChartsValue this[int index]
        {
            get
            {
                AnewDataValue();
                if (index >= 0 && index < values.Count)
                    return values[index];
                return null;
            }
        }
        /// <summary>
        /// Maps a column and row position onto the flat list as columnsIndex * rows.Count +
        /// rowsIndex, e.g. with 3 rows, column 1 and row 2 give index 5. This lands on the intended
        /// cell only when values were added column by column with every cell filled; titles are not
        /// checked, and null comes back when the computed index is out of range.
        /// </summary>
        public ChartsValue this[int columnsIndex, int rowsIndex]
        {
            get
            {
                AnewDataValue();
                int index = columnsIndex * rows.Count + rowsIndex;
                if (index >= 0 && index < values.Count)
                    return values[index];
                return null;
            }
        }

        /// <summary>
        /// A public GetEnumerator lets foreach walk the instance directly. Being an iterator, its
        /// pruning runs when enumeration starts, not when this method is called.
        /// </summary>
        public IEnumerator<ChartsValue> GetEnumerator()
        {
            AnewDataValue();
            for (int i = 0; i < values.Count; i++)
                yield return values[i];
        }

        /// <summary>
        /// Accepts a value only for registered headers and returns false otherwise. For an occupied
        /// cell the stored value's number is overwritten through the indexer and c itself is not
        /// stored, so later changes to c do not reach the list.
        /// </summary>
        public bool Add(ChartsValue c)
        {
            if (HasColumn(c.Column) && HasRow(c.Row))
            {
                ChartsValue cv = GetChartsValueByColumnAndRow(c.Column, c.Row);
                if (cv == null)
                {
                    values.Add(c);
                }
                else
                {
                    this[c.Row, c.Column] = c.Value;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 将一个数据加入数据列表 重复的数值会进行覆盖
        /// </summary>
        public bool Add(ChartsValue c, bool b)
        {
            // With b true, missing headers are appended straight to the lists before the cell
            // lookup and the call returns true; with b false it behaves like Add(ChartsValue).
            if (b)//自动添加列和行
            {
                if (!HasColumn(c.Column))
                    columns.Add(c.Column);
                if (!HasRow(c.Row))
                    rows.Add(c.Row);

                ChartsValue cv = GetChartsValueByColumnAndRow(c.Column, c.Row);
                if (cv == null)
                {
                    values.Add(c);
                }
                else
                {
                    this[c.Column, c.Row] = c.Value;
                }
                return true;
            }
            else
            {
                if (HasColumn(c.Column) && HasRow(c.Row))
                {
                    ChartsValue cv = GetChartsValueByColumnAndRow(c.Column, c.Row);
                    if (cv == null)
                    {
                        values.Add(c);
                    }
                    else
                    {
                        this[c.Column, c.Row] = c.Value;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 将一组数据加入数据列表
        /// </summary>
        public void Add(List<ChartsValue> c)
        {
            // Values with an unregistered column or row are skipped silently; there is no return
            // value to report them.
            foreach (ChartsValue v in c)
            {
                if (HasColumn(v.Column) && HasRow(v.Row))
                {
                    ChartsValue cv = GetChartsValueByColumnAndRow(v.Column, v.Row);
                    if (cv == null)
                    {
                        values.Add(v);
                    }
                    else
                    {
                        this[v.Row, v.Column] = v.Value;
                    }
                }
            }
        }

        /// <summary>
        /// With b true this is all or nothing: one unregistered header anywhere makes it return
        /// false before any value is added. With b false unmatched values are skipped and the
        /// result is still true.
        /// </summary>
        public bool Add(List<ChartsValue> c, bool b)
        {
            if (b)
            {
                foreach (ChartsValue v in c)
                {
                    if (!(HasColumn(v.Column) && HasRow(v.Row)))
                        return false;
                }
            }
            foreach (var v in c)
            {
                if (HasColumn(v.Column) && HasRow(v.Row))
                {
                    ChartsValue cv = GetChartsValueByColumnAndRow(v.Column, v.Row);
                    if (cv == null)
                    {
                        values.Add(v);
                    }
                    else
                    {
                        this[v.Row, v.Column] = v.Value;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Both header-order overloads behave alike: false for unregistered headers, otherwise
        /// insert or overwrite and return true.
        /// </summary>
        public bool Add(ChartsRow r, ChartsColumn c, double o)
        {
            if (HasColumn(c) && HasRow(r))
            {
                ChartsValue cv = GetChartsValueByColumnAndRow(c, r);
                if (cv == null)
                {
                    values.Add(new ChartsValue(r, c, o));
                }
                else
                {
                    this[c, r] = o;
                }
                return true;
            }
            return false;
        }

        public bool Add(ChartsColumn c, ChartsRow r, double o)
        {
            if (HasColumn(c) && HasRow(r))
            {
                ChartsValue cv = GetChartsValueByColumnAndRow(c, r);
                if (cv == null)
                {
                    values.Add(new ChartsValue(r, c, o));
                }
                else
                {
                    this[c, r] = o;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据指定的横标和纵标返回对应的数值
        /// </summary>
        public ChartsValue GetChartsValueByColumnAndRow(ChartsColumn c, ChartsRow r)
        {
            // Linear scan returning the first stored value whose column and row both match, or
            // null when the cell is empty.
            AnewDataValue();
            foreach (ChartsValue v in values)
            {
                if (v.Column == c && r == v.Row)
                {
                    return v;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据指定的横标和纵标返回对应的数值
        /// </summary>
        public ChartsValue GetChartsValueByColumnAndRow(ChartsRow r, ChartsColumn c)
        {
            // Same search as the column-first overload, with the arguments in the other order.
            AnewDataValue();
            foreach (ChartsValue v in values)
            {
                if (v.Column == c && r == v.Row)
                {
                    return v;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据指定的横标返回对应的数值列表
        /// </summary>
        public List<ChartsValue> GetChartsValuesByColumn(ChartsColumn c)
        {
            // Returns a new list, so adding or removing items in it leaves the stored values
            // alone, though the ChartsValue objects themselves are shared.
            AnewDataValue();
            List<ChartsValue> values = new List<ChartsValue>();
            foreach (var v in this.values)
            {
                if (v.Column == c)
                {
                    values.Add(v);
                }
            }
            return values;
        }

        /// <summary>
        /// 根据指定的纵标返回对应的数值列表
        /// </summary>
        public List<ChartsValue> GetChartsValuesByColumn(ChartsRow c)
        {
            // This overload filters on the row header passed in, not on a column.
            AnewDataValue();
            List<ChartsValue> values = new List<ChartsValue>();
            foreach (var v in this.values)
            {
                if (v.Row == c)
                {
                    values.Add(v);
                }
            }
            return values;
        }

        /// <summary>
        /// 检测该列是否有重复的标题，主要是检测出除了第一个要保留的列外的其他列的标题的重复情况
        /// </summary>
        private bool IsValueUnique(List<ChartsColumn> c1, List<ChartsColumn> c2)
        {
            // Returns false if the incoming list c2 repeats an entry or shares any entry with the
            // existing list c1; e.g. c1 {A} with c2 {B, A} fails on A, and c2 {B, B} fails on its
            // own.
            for (int i = 0; i < c2.Count; i++)
            {
                for (int j = 0; j < c2.Count; j++)
                {
                    if (i != j)
                    {
                        if (c2[i] == c2[j])
                        {
                            return false;
                        }
                    }
                }
            }
            foreach (var x in c1)
            {
                foreach (var y in c2)
                {
                    if (x == y)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 检测该行是否有重复的标题，主要是检测出除了第一个要保留的行外的其他行的标题的重复情况
        /// </summary>
        private bool IsValueUnique(List<ChartsRow> c1, List<ChartsRow> c2)
        {
            // Same checks for rows, using ChartsRow's title comparison.
            for (int i = 0; i < c2.Count; i++)
            {
                for (int j = 0; j < c2.Count; j++)
                {
                    if (i != j)
                    {
                        if (c2[i] == c2[j])
                        {
                            return false;
                        }
                    }
                }
            }
            foreach (var x in c1)
            {
                foreach (var y in c2)
                {
                    if (x == y)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 清除多于的标题(数值按标题对应, 留给保留的那个)
        /// </summary>
        private void RemoveRepeated(List<ChartsRow> c1)
        {
            // Removes later duplicates so the first occurrence of each title survives: the larger
            // of the two indices is removed and its loop counter steps back. For {A, B, A}, i 0
            // meets j 2, index 2 is dropped and {A, B} remains.
            for (int i = 0; i < c1.Count; i++)
            {
                for (int j = 0; j < c1.Count; j++)
                {
                    if (i != j)
                    {
                        if (c1[i] == c1[j])
                        {
                            if (i > j)
                            {
                                c1.RemoveAt(i);
                                i--;
                            }
                            else
                            {
                                c1.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清除多于的标题(数值按标题对应, 留给保留的那个)
        /// </summary>
        private void RemoveRepeated(List<ChartsColumn> c1)
        {
            // Same first-occurrence rule for columns, using ChartsColumn's == operator.
            for (int i = 0; i < c1.Count; i++)
            {
                for (int j = 0; j < c1.Count; j++)
                {
                    if (i != j)
                    {
                        if (c1[i] == c1[j])
                        {
                            if (i > j)
                            {
                                c1.RemoveAt(i);
                                i--;
                            }
                            else
                            {
                                c1.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据指定行删除该行对应的数值
        /// </summary>
        private int RemoveValueByRow(ChartsRow c)
        {
            // Counts and removes every value on the row; stepping i back after RemoveAt keeps the
            // next item from being skipped.
            int re = 0;
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i].Row == c)
                {
                    re++;
                    values.RemoveAt(i);
                    i--;
                }
            }
            return re;
        }

        /// <summary>
        /// 根据指定列删除该列对应的数值
        /// </summary>
        private int RemoveValueByColumn(ChartsColumn c)
        {
            // Same removal pattern as RemoveValueByRow, matching on column.
            int re = 0;
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i].Column == c)
                {
                    re++;
                    values.RemoveAt(i);
                    i--;
                }
            }
            return re;
        }

        /// <summary>
        /// 更新每行每列的情况，使其保持数据集合、列、行的一致性
        /// </summary>
        private void AnewDataValue()
        {
            // Drops every value whose column or row title is no longer registered; the removal
            // clears all values on that header at once, and i steps back so the item now at i is
            // checked. HasColumn and HasRow also dedup the header lists here through the Columns
            // and Rows getters.
            for (int i = 0; i < values.Count; i++)
            {
                if (!HasColumn(values[i].Column))
                {
                    RemoveValueByColumn(values[i].Column);
                    i--;
                }
                else if (!HasRow(values[i].Row))
                {
                    RemoveValueByRow(values[i].Row);
                    i--;
                }
            }
        }

        /// <summary>
        /// Averages the list as stored, without pruning first, so values on removed headers still
        /// count; returns 0 for an empty list or a zero sum, e.g. {2, 4} gives 3.
        /// </summary>
        public double GetAvg()
        {
            var sum = 0d;
            double count = values.Count;
            foreach (ChartsValue c in values)
            {
                sum += c.Value;
            }
            if (sum != 0 && count != 0)
                return sum / count;
            else
                return 0;
        }

        /// <summary>
        /// Sums the list as stored, also without pruning.
        /// </summary>
        public double GetSum()
        {
            var sum = 0d;
            foreach (ChartsValue c in values)
            {
                sum += c.Value;
            }
            return sum;
        }

        /// <summary>
        /// 检测指定横标是否存在
        /// </summary>
        private bool HasColumn(ChartsColumn c)
        {
            // Iterating the Columns property rather than the field removes duplicate headers as a
            // side effect of every check.
            foreach (var v in Columns)
            {
                if (v.Title == c.Title)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检测指定纵标是否存在
        /// </summary>
        private bool HasRow(ChartsRow r)
        {
            foreach (var v in Rows)
            {
                if (v.Title == r.Title)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检测指定数值是否存在
        /// </summary>
        private bool HasValue(ChartsValue v)
        {
            // Matches on column title, row title and number together, so the same cell holding a
            // different number counts as absent.
            foreach (var vs in this.Values)
            {
                if (vs.Column.Title == v.Column.Title && vs.Row.Title == v.Row.Title && vs.Value == v.Value)
                {
                    return true;
                }
            }
            return false;
        }

        public ChartsDataLists Clone()
        {
            // Builds a separate copy with new header and value objects made from titles. Values go
            // in with auto-add on, so the copy's columns and rows come only from headers that have
            // a value, in order of first use, and a later value for the same cell overwrites an
            // earlier one. The raw Values list is read, so values not yet pruned are copied too.
            ChartsDataLists cd = new ChartsDataLists();
            foreach (var v in this.Values)
            {
                cd.Add(new ChartsValue(new ChartsColumn(v.Column.Title), new ChartsRow(v.Row.Title), v.Value), true);
            }
            return cd;
        }

        /// <summary>
        /// 将数值都设置为相同的数值
        /// </summary>
        public ChartsDataLists AllSetValue(double v)
        {
            // Works on a clone so this instance keeps its numbers.
            ChartsDataLists cd = Clone();
            foreach (var v1 in cd.Values)
            {
                v1.Value = v;
            }
            return cd;
        }

        /// <summary>
        /// 将全部数值按百分数缩小
        /// </summary>
        public ChartsDataLists AllSetValuePercent(double p)
        {
            ChartsDataLists cd = Clone();
            foreach (var v1 in cd.Values)
            {
                // p is a plain factor, not a percentage number: p 0.5 turns 80 into 40, while p 50
                // multiplies by 50. Zero or negative p sets every value to 0.
                if (p > 0)
                {
                    v1.Value = v1.Value * p;
                }
                else
                {
                    v1.Value = 0;
                }
            }
            return cd;
        }

        /// <summary>
        /// Exposes the raw list without pruning; the setter replaces it outright, with no header
        /// check.
        /// </summary>
        internal List<ChartsValue> Values
        {
            get { return values; }
            set { values = value; }
        }

        /// <summary>
        /// The getter dedups and then returns the live list, so edits by callers change this
        /// instance, and a column removed from it has its values pruned on the next lookup.
        /// </summary>
        public List<ChartsColumn> Columns
        {
            get
            {
                RemoveRepeated(columns);
                return columns;
            }
            set
            {
                // Assignment appends rather than replaces, and is silently ignored when the new
                // headers repeat each other or an existing one.
                if (IsValueUnique(columns, value))
                {
                    columns.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Same rules as Columns: the getter dedups and exposes the live list, and the setter
        /// appends only unique rows.
        /// </summary>
        public List<ChartsRow> Rows
        {
            get
            {
                RemoveRepeated(rows);
                return rows;
            }         
            set
            {
                if (IsValueUnique(rows, value))
                {
                    rows.AddRange(value);
                }
            }
        }

        public int ValuesCount
        {
            get
            {
                // Prunes first so the count excludes values on removed headers.
                AnewDataValue();
                return values.Count;
            }
        }
        public int RowsCount
        {
            get
            {
                // Read from the field directly, so duplicates not yet removed by the Rows getter
                // are counted.
                return rows.Count;
            }
        }
        public int ColumnsCount
        {
            get
            {
                return columns.Count;
            }
        }
    }
}
