/*
 * Represents a mutable line/column position in text. Positions are ordered by line first, then by
 * column, and (-1, -1) is a sentinel that sorts after every other position. Equality and hashing
 * read the two fields directly, while the relational operators and the int-pair helpers all go
 * through CompareTo(int, int), so they share the sentinel rules.
 */
using System;

namespace ObdaTra {
    public class TextLocation : IComparable {
        public static readonly TextLocation Zero = new TextLocation(0, 0);
        /// <summary>
        /// Infinite uses (-1, -1), which CompareTo ranks above any other location; for example,
        /// Infinite &gt; (1000, 5) is true.
        /// </summary>
        public static readonly TextLocation Infinite = new TextLocation(-1, -1);
        public int L;
        public int C;

        /// <summary>
        /// The default is (1, 1), unlike Zero, which is (0, 0).
        /// </summary>
        public TextLocation() {
            L = 1;
            C = 1;
        }

        public TextLocation(TextLocation lc) {
            L = lc.L;
            C = lc.C;
        }

        public TextLocation(int line, int column) {
            this.L = line;
            this.C = column;
        }

        public override string ToString() {
            return "L: " + L + ", C: " + C;
        }

        public override bool Equals(object o) {
            if (o == null) {
                return false;
            }

            return (L == ((TextLocation) o).L) && (C == ((TextLocation) o).C);
        }

        public override int GetHashCode() {
            // The hash is taken from the formatted string, so two locations that are equal by
            // Equals get the same hash.
            return ToString().GetHashCode();
        }

        public int CompareTo(int line, int column) {
            // A sentinel check only matches when both parts are -1, so a location such as (-1, 3)
            // falls through to the ordinary comparison and sorts before (0, 0).
            if ((this.L == -1) && (this.C == -1) && (line == -1) && (column == -1)) {
                return 0;
            }

            if ((this.L == -1) && (this.C == -1)) {
                return 1;
            }

            if ((line == -1) && (column == -1)) {
                return -1;
            }

            // Lines decide the order first: (3, 9) against (4, 1) returns -1 whatever the columns
            // are.
            if (this.L > line) {
                return 1;
            }

            if (this.L < line) {
                return -1;
            }

            if (this.L == line) {
                if (this.C > column) {
                    return 1;
                }

                if (this.C < column) {
                    return -1;
                }
                return 0;
            }

            return 0;
        }

        int IComparable.CompareTo(object o) {
            return CompareTo(((TextLocation) o).L, ((TextLocation) o).C);
        }

        public static bool operator == (TextLocation lc1, TextLocation lc2) {
            // Casting to object makes these null tests use reference equality rather than calling
            // this operator again.
            if ((((object) lc1) == null) && (((object) lc2) == null)) {
                return true;
            }

            if ((((object) lc1) == null) || (((object) lc2) == null)) {
                return false;
            }

            return lc1.Equals(lc2);
        }

        public static bool operator != (TextLocation lc1, TextLocation lc2) {
            return !(lc1 == lc2);
        }

        /// <summary>
        /// All four relational operators go through the explicit IComparable implementation, which
        /// unpacks the right operand into a line/column pair.
        /// </summary>
        public static bool operator < (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) < 0;
        }

        public static bool operator <= (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) <= 0;
        }

        public static bool operator > (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) > 0;
        }

        public static bool operator >= (TextLocation lc1, TextLocation lc2) {
            return ((IComparable) lc1).CompareTo(lc2) >= 0;
        }

        /// <summary>
        /// These helpers compare against a raw pair, so passing (-1, -1) is treated the same as
        /// comparing with Infinite.
        /// </summary>
        public bool EqualTo(int line, int column) {
            return CompareTo(line, column) == 0;
        }

        public bool NotEqualTo(int line, int column) {
            return CompareTo(line, column) != 0;
        }

        public bool LessThan(int line, int column) {
            return CompareTo(line, column) < 0;
        }

        public bool LessThanOrEqualTo(int line, int column) {
            return CompareTo(line, column) <= 0;
        }

        public bool GreaterThan(int line, int column) {
            return CompareTo(line, column) > 0;
        }

        public bool GreaterThanOrEqualTo(int line, int column) {
            return CompareTo(line, column) >= 0;
        }
    }
}
