/*
 * Represents one chart cell: a row header, a column header and a number, with equality over all
 * three. The operators treat two nulls as equal, which lets ChartsDataLists test a lookup result
 * with == null.
 */
namespace ElroMex
{
    public class ChartsValue
    {
        private ChartsRow row;
        private ChartsColumn column;
        private double value;

        /// <summary>
        /// Starts with empty row and column objects whose titles are null, so Row and Column are
        /// not null right after this constructor.
        /// </summary>
        public ChartsValue()
        {
            row = new ChartsRow();
            column = new ChartsColumn();
        }

        public ChartsValue(ChartsRow r, ChartsColumn c, double o)
        {
            this.row = r;
            this.column = c;
            this.value = o;
        }

        /// <summary>
        /// Same as the row-first constructor with the header arguments swapped, so callers may pass
        /// them in either order.
        /// </summary>
        public ChartsValue(ChartsColumn c, ChartsRow r,  double o)
        {
            this.row = r;
            this.column = c;
            this.value = o;
        }

        /// <summary>
        /// 探查cv是否存在
        /// </summary>
        private static bool IsNotNull(ChartsValue c)
        {
            // Uses ReferenceEquals so the overloaded == is not called from within itself.
            try
            {
                if (!ReferenceEquals(c, null))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }


        /// <summary>
        /// 检测两个obj是否相同
        /// </summary>
        public static bool operator ==(ChartsValue a, ChartsValue b)
        {
            // Equal when both are non-null and value, row and column all match, or when both are
            // null; a null against an object is unequal, e.g. a found value compared with null
            // gives false.
            if (IsNotNull(a) && IsNotNull(b) && a.Value == b.Value && a.Row == b.Row && a.Column == b.Column)
            {
                return true;
            }
            if (!IsNotNull(a) && !IsNotNull(b))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检测两个obj是否不同
        /// </summary>
        public static bool operator !=(ChartsValue a, ChartsValue b)
        {
            // Exact negation of ==, kept in step with it.
            if (IsNotNull(a) && IsNotNull(b) && a.Value == b.Value && a.Row == b.Row && a.Column == b.Column)
            {
                return false;
            }
            if (!IsNotNull(a) && !IsNotNull(b))
            {
                return false;
            }
            return true;
        }

        public ChartsRow Row
        {
            get
            {
                return row;
            }
            set
            {
                this.row = value;
            }
        }
        public ChartsColumn Column
        {
            get
            {
                return column;
            }
            set
            {
                this.column = value;
            }
        }
        public double Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
