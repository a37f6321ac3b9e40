/*
 * Draws a label's Text on the top line, then each entry of an editable string collection on its
 * own line below, prefixed by the bullet character and a space. OnPaint does all the drawing
 * itself and never calls the base painting.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Specialized;
using System.ComponentModel;

namespace TordaRia.Wizard
{
    public class BulletList : System.Windows.Forms.Label
    {
        /// <summary>
        /// The designer fills this list in place, because Items has no setter and its contents are
        /// serialized.
        /// </summary>
        private StringCollection items;

        public BulletList()
        {
            items = new StringCollection();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design", typeof(UITypeEditor))]
        [Browsable(true)]
        [Description("A collection of items to appear with a bullet")]
        public virtual StringCollection Items { get { return this.items; } }

        /// <summary>
        /// Matches the DefaultValue attribute, so the designer writes nothing for an unchanged
        /// bullet.
        /// </summary>
        char bulletCharacter = '•';
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue('•')]
        [Description("Gets/Sets the character that will be displayed before each bulleted item")]
        public virtual char BulletCharacter
        {
            get { return this.bulletCharacter; }
            set { this.bulletCharacter = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            PointF drawPoint = new PointF(0, 0);
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                StringFormat sf =
                    StringFormat.GenericTypographic;
                // Measure the string.
                SizeF stringSize = g.MeasureString(Text, Font);
                // The Text line is drawn at the origin. Its measured height decides where the
                // first bullet goes.
                g.DrawString(this.Text, this.Font, brush,
                    drawPoint, sf);
                string drawString;
                foreach (string item in this.items)
                {
                    // Create string to draw.
                    drawString = this.BulletCharacter + " " + item;
                    // Y moves down by the height of the line above, not this line's. For example,
                    // a 15-pixel Text line puts the first bullet at Y 15.
                    drawPoint.Y += stringSize.Height;
                    // Measure the string.
                    stringSize = g.MeasureString(drawString, Font);

                    Trace.WriteLine(drawPoint.ToString());
                    g.DrawString(drawString, this.Font, brush,
                        drawPoint, sf);
                }
                sf.Dispose();
            }


        }
    }


}
