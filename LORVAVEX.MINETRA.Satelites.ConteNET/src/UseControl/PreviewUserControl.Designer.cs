using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.UseControl
{
    partial class PreviewUserControl
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Properties
        public string TextControl
        {
            get
            {
                return TextLabel.Text;
            }
            set
            {
                TextLabel.Text = value;
            }
        }
        private Font _FontText = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
        public Font FontText
        {
            get { return _FontText; }
            set
            {
                _FontText = value;
                if (_FontText != null)
                    TextLabel.Font = _FontText;
            }
        }

        public Color TextColor
        {
            get
            {
                return TextLabel.ForeColor;
            }
            set
            {
                TextLabel.ForeColor = value;
            }
        }
        private Color _Highlightcolor = Color.Transparent;

        public Color Highlightcolor
        {
            get
            {
                return TextLabel.BackColor;
            }
            set
            {
                _Highlightcolor = value;

                if (_Highlightcolor.ToArgb() != 0)
                {
                    Color shownColor = _Highlightcolor;
                    if ((_Highlightcolor.ToArgb() != Color.Transparent.ToArgb()) && (_Highlightcolor.ToArgb() != Color.White.ToArgb()))
                    {
                        shownColor = Color.FromArgb(120, _Highlightcolor);
                    }
                    TextLabel.BackColor = shownColor;
                }
                else
                {
                    _Highlightcolor = Color.Transparent;
                    TextLabel.BackColor = _Highlightcolor;
                }

            }
        }
        private Color _Backgroundcolor = Color.Transparent;

        public Color Backgroundcolor
        {
            get { return _Backgroundcolor; }
            set
            {
                Color color = value;

                if (color.ToArgb() != 0)
                {
                    Color shownColor = color;
                    if ((color.ToArgb() != Color.White.ToArgb()) && (color.ToArgb() != Color.Transparent.ToArgb()))
                        shownColor = Color.FromArgb(120, color);

                    BackgroundPanel.BackColor = shownColor;
                }
                else
                {
                    color = Color.Transparent;
                    BackgroundPanel.BackColor = color;
                }
                _Backgroundcolor = color;
            }
        }
        private Color _RowColorUnderline = Color.Transparent;

        public Color RowColorUnderline
        {
            get { return _RowColorUnderline; }
            set
            {
                _RowColorUnderline = value;
                using (Graphics graphics = BackgroundPanel.CreateGraphics())
                if ((_RowColorUnderline.ToArgb() != 0) && (_RowColorUnderline.ToArgb() != Color.Transparent.ToArgb()) && (_RowColorUnderline.ToArgb() != Color.White.ToArgb()))
                {
                    ControlPaint.DrawBorder(graphics, this.BackgroundPanel.DisplayRectangle, Color.Transparent,
                        0, ButtonBorderStyle.None, //left
                        Color.Transparent, 0, ButtonBorderStyle.None,//top
                        Color.Transparent, 0, ButtonBorderStyle.None,//right
                            RowColorUnderline, 1, ButtonBorderStyle.Solid);//bottom
                }
                else
                {
                    BackgroundPanel.BorderStyle = BorderStyle.FixedSingle;
                    ControlPaint.DrawBorder(graphics, this.BackgroundPanel.DisplayRectangle, Color.Transparent,
                        0, ButtonBorderStyle.None, //left
                        Color.Transparent, 0, ButtonBorderStyle.None,//top
                        Color.Transparent, 0, ButtonBorderStyle.None,//right
                            _Backgroundcolor, 1, ButtonBorderStyle.Solid);//bottom
                    BackgroundPanel.BorderStyle = BorderStyle.None;
                }
            }
        }

        #endregion

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackgroundPanel = new System.Windows.Forms.Panel();
            this.TextLabel = new System.Windows.Forms.Label();
            this.BackgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackgroundPanel
            // 
            this.BackgroundPanel.Controls.Add(this.TextLabel);
            this.BackgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.BackgroundPanel.Name = "BackgroundPanel";
            this.BackgroundPanel.Size = new System.Drawing.Size(619, 39);
            this.BackgroundPanel.TabIndex = 21;
            // 
            // TextLabel
            // 
            this.TextLabel.AutoSize = true;
            this.TextLabel.Location = new System.Drawing.Point(14, 12);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(89, 13);
            this.TextLabel.TabIndex = 0;
            this.TextLabel.Text = "Texto de Ejemplo";
            // 
            // PreviewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BackgroundPanel);
            this.Name = "PreviewUserControl";
            this.Size = new System.Drawing.Size(619, 39);
            this.BackgroundPanel.ResumeLayout(false);
            this.BackgroundPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel BackgroundPanel;
        private Label TextLabel;
    }
}
