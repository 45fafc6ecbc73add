/*
 * Holds a selection as the start and end positions of the base range plus a line-wise flag;
 * StartSelecting anchors both ends at one point, SetEnd then moves only the end as the selection
 * grows, and Select sets both ends at once.
 */
namespace ObdaTra {
	internal class TextSelection : TextLocationRange {
		bool lineWise;
		internal TextSelection() {
			UnSelect();
		}
		internal void UnSelect() {
			Start.L = TextLocation.Zero.L;
			Start.C = TextLocation.Zero.C;
			End.L = TextLocation.Zero.L;
			End.C = TextLocation.Zero.C;
			lineWise = true;
		}
		internal void StartSelecting(TextLocation lc, bool lineWise) {
			StartSelecting(lc.L, lc.C, lineWise);
		}
		internal void StartSelecting(int ln, int ch, bool lineWise) {
			Start.L = ln;
			Start.C = ch;
			End.L = ln;
			End.C = ch;
			this.lineWise = lineWise;
		}
		internal void SetEnd(int ln, int ch) {
			End.L = ln;
			End.C = ch;
		}
		internal void SetEnd(TextLocation lc) {
			SetEnd(lc.L, lc.C);
		}
		internal void Select(int st_ln, int st_ch, int ed_ln, int ed_ch, bool lineWise) {
			Start.L = st_ln;
			Start.C = st_ch;
			End.L = ed_ln;
			End.C = ed_ch;
			this.lineWise = lineWise;
		}
		internal void Select(TextLocation start, TextLocation end, bool lineWise) {
			Select(start.L, start.C, end.L, end.C, lineWise);
		}
		internal void Select(TextLocationRange lcr, bool lineWise) {
			Select(lcr.Start.L, lcr.Start.C, lcr.End.L, lcr.End.C, lineWise);
		}
		internal bool LineWise {
			get { return lineWise; }
		}
		internal bool HasSelection {
			get { return Start != End && Start.L > 0 && End.L > 0; }
		}
	}
}
