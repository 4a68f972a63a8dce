namespace InteractiveMap
{
    partial class SearchMarkerControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.treeObjects = new System.Windows.Forms.TreeView();
            this.chkSearchInDesc = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.Location = new System.Drawing.Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(202, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            this.treeObjects.ContextMenuStrip = this.contextMenuStrip1;
            this.treeObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeObjects.Location = new System.Drawing.Point(0, 37);
            this.treeObjects.Name = "treeObjects";
            this.treeObjects.ShowNodeToolTips = true;
            this.treeObjects.Size = new System.Drawing.Size(202, 140);
            this.treeObjects.TabIndex = 4;
            this.treeObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeObjects_AfterCheck);
            this.treeObjects.DoubleClick += new System.EventHandler(this.treeObjects_DoubleClick);
            this.treeObjects.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeObjects_MouseDown);
            this.treeObjects.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeObjects_BeforeCheck);
            this.chkSearchInDesc.AutoSize = true;
            this.chkSearchInDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSearchInDesc.Location = new System.Drawing.Point(0, 20);
            this.chkSearchInDesc.Name = "chkSearchInDesc";
            this.chkSearchInDesc.Size = new System.Drawing.Size(202, 17);
            this.chkSearchInDesc.TabIndex = 5;
            this.chkSearchInDesc.Text = "Искать в описаниях";
            this.chkSearchInDesc.UseVisualStyleBackColor = true;
            this.chkSearchInDesc.CheckedChanged += new System.EventHandler(this.chkSearchInDesc_CheckedChanged);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.Controls.Add(this.treeObjects);
            this.Controls.Add(this.chkSearchInDesc);
            this.Controls.Add(this.txtSearch);
            this.Name = "SearchMarkerControl";
            this.Size = new System.Drawing.Size(202, 177);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TreeView treeObjects;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.CheckBox chkSearchInDesc;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        

    }
}
