using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Export2Catalog
{
    /// <summary>
    /// Lets the user choose an image for one exported analysis; Save writes it as a bitmap at
    /// PATH, Skip leaves the analysis without one.
    /// </summary>
    public class ImageSelection : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblAnalysis;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.OpenFileDialog ofdImage;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Name of the analysis the image is for, shown in the window.
        /// </summary>
        public string Analysis;
        /// <summary>
        /// File the chosen image is saved to, as a bitmap.
        /// </summary>
        public string PATH;

        public ImageSelection()
        {
            InitializeComponent();
        }

        private void ImageSelection_Load(object sender, EventArgs e)
        {
            this.Text = "Image Selection - " + Analysis;
            lblAnalysis.Text = Analysis;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            if (ofdImage.ShowDialog() == DialogResult.OK)
            {
                // A copy, so the chosen file is not kept open.
                using (Image img = Image.FromFile(ofdImage.FileName))
                    pbImage.Image = new Bitmap(img);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (pbImage.Image != null)
                pbImage.Image.Save(PATH, ImageFormat.Bmp);
            this.Close();
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            this.lblAnalysis = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.btnImage = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSkip = new System.Windows.Forms.Button();
            this.ofdImage = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAnalysis
            // 
            this.lblAnalysis.AutoSize = true;
            this.lblAnalysis.Location = new System.Drawing.Point(12, 12);
            this.lblAnalysis.Name = "lblAnalysis";
            this.lblAnalysis.Size = new System.Drawing.Size(0, 13);
            this.lblAnalysis.TabIndex = 0;
            // 
            // pbImage
            // 
            this.pbImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImage.Location = new System.Drawing.Point(12, 34);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(320, 240);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 1;
            this.pbImage.TabStop = false;
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(12, 284);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(103, 23);
            this.btnImage.TabIndex = 2;
            this.btnImage.Text = "Select Image...";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(196, 284);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(65, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.Location = new System.Drawing.Point(267, 284);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(65, 23);
            this.btnSkip.TabIndex = 4;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // ofdImage
            // 
            this.ofdImage.Filter = "Images|*.bmp;*.png;*.jpg;*.jpeg;*.gif";
            // 
            // ImageSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 319);
            this.Controls.Add(this.lblAnalysis);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSkip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageSelection";
            this.ShowInTaskbar = false;
            this.Text = "Image Selection";
            this.Load += new System.EventHandler(this.ImageSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
