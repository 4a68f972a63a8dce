/*
 * Modal dialog for choosing an image file. The file browser control holds the path, and
 * SelectedFilePath reads it back. OK and Cancel close the dialog through their DialogResult, and
 * Enter and Esc press them.
 */
using System.Windows.Forms;

namespace InteractiveMap
{
    /// <summary>
    /// Dialog that asks for the image file to add to a marker.
    /// </summary>
    public class AddMarkerPhotoForm : Form
    {
        public SLComponentsLibrary.FileBrowserTextBoxControl fileBrowserTextBoxControl1;

        private Label lblFile;

        private Button btnOK;

        private Button btnCancel;

        public AddMarkerPhotoForm()
        {
            InitializeComponent();
        }

        public string SelectedFilePath
        {
            get { return fileBrowserTextBoxControl1.FilePath; }
        }

        private void InitializeComponent()
        {
            this.lblFile = new Label();
            this.fileBrowserTextBoxControl1 = new SLComponentsLibrary.FileBrowserTextBoxControl();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(9, 9);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "Файл изображения:";
            this.fileBrowserTextBoxControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.fileBrowserTextBoxControl1.Location = new System.Drawing.Point(12, 27);
            this.fileBrowserTextBoxControl1.Name = "fileBrowserTextBoxControl1";
            this.fileBrowserTextBoxControl1.Size = new System.Drawing.Size(360, 20);
            this.fileBrowserTextBoxControl1.TabIndex = 0;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Отмена";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 95);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.fileBrowserTextBoxControl1);
            this.Controls.Add(this.lblFile);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMarkerPhotoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Добавить изображение";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
