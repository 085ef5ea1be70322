namespace eqinv
{
    partial class Accounts
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewChars = new System.Windows.Forms.TreeView();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // treeViewChars
            // 
            this.treeViewChars.AllowDrop = true;
            this.treeViewChars.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewChars.FullRowSelect = true;
            this.treeViewChars.Location = new System.Drawing.Point(12, 48);
            this.treeViewChars.Name = "treeViewChars";
            this.treeViewChars.ShowPlusMinus = false;
            this.treeViewChars.ShowRootLines = false;
            this.treeViewChars.Size = new System.Drawing.Size(222, 543);
            this.treeViewChars.TabIndex = 9;
            this.treeViewChars.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewChars_BeforeLabelEdit);
            this.treeViewChars.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewChars_AfterLabelEdit);
            this.treeViewChars.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewChars_ItemDrag);
            this.treeViewChars.Click += new System.EventHandler(this.treeViewChars_Click);
            this.treeViewChars.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewChars_DragDrop);
            this.treeViewChars.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewChars_DragEnter);
            this.treeViewChars.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewChars_DragOver);
            this.treeViewChars.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewChars_MouseDown);
            // 
            // textBox1
            //             
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(222, 30);
            this.textBox1.TabIndex = 10;
            this.textBox1.Text = "Click to rename accounts, Drag & Drop to move characters";
            // 
            // Accounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 603);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.treeViewChars);
            this.Name = "Accounts";
            this.Text = "Accounts";
            this.Shown += new System.EventHandler(this.Accounts_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TreeView treeViewChars;
        private System.Windows.Forms.TextBox textBox1;
    }
}
