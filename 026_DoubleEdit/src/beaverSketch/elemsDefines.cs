using System.Collections.Generic;
using System.Windows.Forms;

using DoubleEdit; 

namespace beaverSketch {
	// Klasse definiert einen DoubleBox Element-Hold: In Punkt (mPosX, mPosY) wird ein Doublebox-Element gelegt
	public class DoubleElem {
		private DoubleBox mdBox;
		private int mPosX;
		private int mPosY;

		/// <summary>
		/// Held as Control so both label kinds share one field; only its Text is ever read.
		/// </summary>
		private Control mLabel;
		private int mFont = 10;

		// Konstruktor
		public DoubleElem(DoubleBox dBox, int x, int y, int fsize, System.Windows.Forms.Label l) {
			mdBox = dBox;
			mPosX = x;
			mPosY = y;
			mFont = fsize;
			mLabel = l;
		}

		// Konstruktor
		public DoubleElem(DoubleBox dBox, int x, int y, int fsize, DevComponents.DotNetBar.LabelX  l) {
			mdBox = dBox;
			mPosX = x;
			mPosY = y;
			mFont = fsize;
			mLabel = l;
		}

		// Eigenschaft
		public DoubleBox dBoxer { get { return mdBox; } }

		// Eigenschaft
		public int  XPos { get { return mPosX; } }

		// Eigenschaft
		public int YPos  { get { return mPosY; } }

		// Eigenschaft
		public int Font { get { return mFont; } }

		// Eigenschaft
		public string LabelText {
			get {
				// Without a label the text is empty, so nothing is drawn for this element.
				if (mLabel != null)
					return mLabel.Text;
				else
					return "";
			}
		} // public string LabelText
	} // public class DoubleElem

	// Definition der Sammelklasse
	public class DoubleElemCollection : System.Collections.CollectionBase {
		/// <summary>
		/// Returns the new element's index; elements are painted and hit-tested in this order.
		/// </summary>
		public int Add(DoubleElem e) {
		 return this.List.Add(e);
		}
	} // public class DoubleElemCollection
} // namespace beaverSketch
