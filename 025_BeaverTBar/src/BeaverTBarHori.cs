/*
 * Lets a panel wider than its parent be dragged sideways with the mouse, like a scrolling strip.
 * Mouse down stores the press point and starts a drag only when the panel sticks out past the
 * parent's client area. Each mouse move then shifts the panel by the horizontal distance from that
 * point and clamps it so no gap shows, and mouse up ends the drag. Enter, press and release switch
 * between hand, fist and default cursors to show whether dragging is possible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace BeaverTBar {
    public class BeaverTBarHori : Panel {

        private bool dragging = false;
        /// <summary>
        /// Press position in panel coordinates; because the panel moves with the pointer, the
        /// pointer stays over this same point during a drag.
        /// </summary>
        private Point mousePress;

        private Cursor myHand, myFist;

        public BeaverTBarHori() {
            InitializeComponent();

        }

        private void InitializeComponent() {
            this.MouseUp += new MouseEventHandler(this.mouseUpPanel);
            this.MouseMove += new MouseEventHandler(this.mouseMovePanel);
            this.MouseDown += new MouseEventHandler(this.mouseDownPanel);
            this.MouseEnter += new EventHandler(this.mouseEnterPanel);
            this.MouseLeave += new EventHandler(this.mouseLeavePanel);
          
            ResourceManager rm = new ResourceManager(typeof(BeaverTBarHori));

            myHand = new Cursor(GetType(), "Images.HandA-A.cur");
            myFist = new Cursor(GetType(), "Images.HandA-B.cur");


        }

        private void mouseDownPanel(object sender, MouseEventArgs e) {
            this.mousePress = new Point(e.X, e.Y);
            // True only when the panel extends past the parent's left or right edge, so a panel
            // that fits is never dragged.
            if (Parent.ClientRectangle.Left > Location.X || Parent.ClientRectangle.Right < Location.X + Width) {
                this.Cursor = myFist;
                this.dragging = true;
                
            }
        }

        private void mouseUpPanel(object sender, MouseEventArgs e) {
            dragging = false;
            if (Parent.ClientRectangle.Left > this.Location.X || Parent.ClientRectangle.Right < this.ClientRectangle.Right + this.Location.X) {
                this.Cursor = new Cursor(GetType(), "Images.HandA-A.cur");
            }
            else {
                this.Cursor = Cursors.Default;
            }
        }

        private void mouseEnterPanel(object sender, EventArgs e) {
            if (Parent.ClientRectangle.Left > this.Location.X || Parent.ClientRectangle.Right < Location.X + Width) {
                this.Cursor = myHand;
            }
            else {
                this.Cursor = Cursors.Default;
            }
        }

        private void mouseLeavePanel(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
        }

        private void mouseMovePanel(object sender, MouseEventArgs e) {
            if (dragging) {

                Point mouse = new Point(e.X, e.Y);

                int deltaX = mouse.X - mousePress.X;

                Point loc = new Point(Location.X, Location.Y);
                loc.X += deltaX;
                int parentLeft = Parent.ClientRectangle.Left;
                int parentRight = Parent.ClientRectangle.Right;

                // With parent width 300 and panel width 500, X is kept between -204 and 0; the
                // left clamp runs last, so it wins if both apply.
                if (loc.X + Width < parentRight) {
                    loc.X = parentRight - Width-4;
                    Location = loc;
                }

                if (loc.X > parentLeft) {
                    loc.X = parentLeft;
                    Location = loc;
                }
                else {
                    Location = loc;
                } 
            }
        }
    }
}
