namespace RalriFen.view
{
    public partial class STLSlicerDesigner_PRO : System.Windows.Forms.UserControl
    {
        private void customCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            supportDensityLabel.Visible = supportDensity.Visible = support.Checked;

            supportAngleLabel.Visible = supportAngle.Visible = support.Checked;

            zGapLabel.Visible = zGap.Visible = support.Checked & customCheckBox.Checked;
            
            mainxyGapLabel.Visible = mainxyGap.Visible = support.Checked & customCheckBox.Checked;
            
            xyGapLabel.Visible = xyGap.Visible = support.Checked & customCheckBox.Checked;
            
            zBandLabel.Visible = zBand.Visible = support.Checked & customCheckBox.Checked;
            
            supportInflateLabel.Visible = supportInflate.Visible = support.Checked & customCheckBox.Checked;
            
            interfaceLinesAngleLabel.Visible = interfaceLinesAngle.Visible = support.Checked & customCheckBox.Checked;
            
            interfaceLinesGapLabel.Visible = interfaceLinesGap.Visible = support.Checked & customCheckBox.Checked;
            
            interfaceLineWidthLabel.Visible = interfaceLineWidth.Visible = support.Checked & customCheckBox.Checked;

            if (support.Checked & customCheckBox.Checked)
            {
                supportBack.Height = 670;
            }
            else if (support.Checked)
            {
                supportBack.Height = 310;
            }
            else
            {
                supportBack.Height = 210;
            }

            supportBack.Height -= supportBackOffset;

            SetUserMode();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void removeButton_MouseLeave(object sender, System.EventArgs e)
        {
            this.removeButton.BackgroundImage = global::RalriFen.Properties.Resources._1_udalit_profil;
        }
    }
}
