/*
 * Vertical counterpart of the horizontal drag panel: a panel taller than its parent can be dragged
 * up and down. Mouse down records the press point and starts a drag only when the panel extends
 * past the parent's top or bottom. Mouse moves shift the panel by the vertical distance from that
 * point, clamped to the parent, and mouse up ends the drag and picks the cursor again.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BeaverTBar {
    public class BeaverTBarVert : Panel {

        private bool dragging = false;
        private Point mousePress;
        private Point mPanelLoc;

        private Cursor myHand, myFist;
  
        public BeaverTBarVert() {
            InitializeComponent();

        }

        private void InitializeComponent() {
            
            this.MouseUp += new MouseEventHandler(this.mouseUpPanel);
            this.MouseMove += new MouseEventHandler(this.mouseMovePanel);
            this.MouseDown += new MouseEventHandler(this.mouseDownPanel);
            this.MouseEnter += new EventHandler(this.mouseEnterPanel);
            this.MouseLeave += new EventHandler(this.mouseLeavePanel);

            mPanelLoc = new Point(this.Location.X, this.Location.Y);

            myHand = new Cursor(GetType(), "Images.HandA-A.cur");
            myFist = new Cursor(GetType(), "Images.HandA-B.cur");


        }

        private void mouseDownPanel(object sender, MouseEventArgs e) {
            
            this.mousePress = new Point(e.X, e.Y);
            // ClientRectangle.Bottom plus Location.Y is the panel's bottom edge in parent
            // coordinates, so this tests for overflow at either end.
            if (ClientRectangle.Bottom + Location.Y > Parent.ClientRectangle.Bottom ||
                ClientRectangle.Top + Location.Y < Parent.ClientRectangle.Top) {
                dragging = true;
                this.Cursor = myFist;
                
            }
        }

        private void mouseUpPanel(object sender, MouseEventArgs e) {
            dragging = false;

            if (ClientRectangle.Bottom + Location.Y > Parent.ClientRectangle.Bottom ||
                ClientRectangle.Top + Location.Y < Parent.ClientRectangle.Top) {
                this.Cursor = myHand;
            }
            else {
                this.Cursor = Cursors.Default;
            }
}

        private void mouseLeavePanel(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void mouseEnterPanel(object sender, EventArgs e) 
        {
            // Only sets the hand cursor; otherwise the cursor is left unchanged, and leaving the
            // panel resets it to the default.
            if (Parent.ClientRectangle.Top > Location.Y || Parent.ClientRectangle.Bottom < Location.Y + Height) {
                this.Cursor = myHand;
            }
        }

        private void mouseMovePanel(object sender, MouseEventArgs e) {
            if (dragging) {

                Point mouse = new Point(e.X, e.Y);
                int mousePanelLocation = Location.Y;
                int mouseStateDown = mousePress.Y;

                // Writes the press Y to the console on every move during a drag.
                Console.WriteLine("mouse down  " + mousePress.Y.ToString());
                int deltaY = mouse.Y - mousePress.Y;

                Rectangle parentRect = Parent.ClientRectangle;
                int iparentRectTop = parentRect.Top;
                int iparentRectBottom = parentRect.Bottom;

                Point loc = new Point(Location.X, Location.Y);
                loc.Y += deltaY;
                // With parent height 200 and panel height 400, Y stays between -202 and 0; in this
                // else-if chain the top clamp is skipped whenever the bottom clamp fires.
                if (loc.Y + Height < iparentRectBottom) {
                    loc.Y = iparentRectBottom - Height-2;
                    Location = loc;
                }
                else if (loc.Y > iparentRectTop ) {
                    loc.Y = iparentRectTop;
                    Location = loc;
                }
                else {
                    Location = loc;
                }

            }
        }
    }
}
