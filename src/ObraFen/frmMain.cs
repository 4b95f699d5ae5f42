/*
 * Form that edits the shared settings in a property grid, with a Save button that passes them to
 * AppSetting.SaveSettings.
 */
using System;
using System.Windows.Forms;
using NorleRio;
using ObraFen.Properties;

namespace ObraFen
{
    public partial class frmMain : Form
    {
        private PropertyGrid propertyGrid1;
        private Button btnSave;

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button's Name lets the test find it by key in Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyGrid1 = new PropertyGrid();
            this.btnSave = new Button();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.SelectedObject = Settings.Default;
            // 
            // btnSave
            // 
            this.btnSave.Dock = DockStyle.Bottom;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // frmMain
            // 
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.btnSave);
            this.Text = "ObraFen";
            this.ResumeLayout(false);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            AppSetting.SaveSettings(Settings.Default);
        }
    }
}
