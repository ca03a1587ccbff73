/*
 * A chart column identified by its title. The == and != operators treat two non-null columns as
 * equal when their Title strings match, even if they are distinct objects. When either side is
 * null they compare by reference, so a column is equal to null only when it is null itself.
 */
namespace ElroMex
{
    public class ChartsColumn
    {
        /// <summary>
        /// Holds the title that Title reads and writes. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private string title;

        public ChartsColumn(string title)
        {
            this.title = title;
        }

        public ChartsColumn()
        {
        }

        /// <summary>
        /// 检测两个obj是否相同
        /// </summary>
        public static bool operator ==(ChartsColumn a, ChartsColumn b)
        {
            // ReferenceEquals is used here instead of ==, because == would call this operator
            // again. This branch also keeps a.Title from being read on a null operand: two nulls
            // are equal, and null and a column are not.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return ReferenceEquals(a, b);
            }
            // Uses ordinary string equality, so new ChartsColumn("c0") == new ChartsColumn("c0")
            // is true. Two null titles also count as equal.
            if (a.Title == b.Title)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检测两个obj是否不同
        /// </summary>
        public static bool operator !=(ChartsColumn a, ChartsColumn b)
        {
            // Mirrors operator == with every result negated, so for any pair exactly one of the
            // two operators returns true.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return !ReferenceEquals(a, b);
            }
            if (a.Title == b.Title)
            {
                return false;
            }
            return true;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
    }
}
