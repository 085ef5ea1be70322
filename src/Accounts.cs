/*
 * Shows accounts and their characters as a two-level tree, lets the user rename accounts and move
 * characters between accounts by drag and drop, and writes each accepted change back to the public
 * accounts dictionary. The caller fills accounts before the form is shown, and the Shown handler
 * builds the tree from it. Top-level nodes carry the Tag "root", and only they can be renamed or
 * receive drops. MouseDown records the account under the pointer, Click starts editing it, and
 * AfterLabelEdit checks the new name before Save_Accounts rebuilds the dictionary from the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace eqinv
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public partial class Accounts : Form
    {
        /// <summary>
        /// Account node captured by MouseDown for the Click and label edit that follow; null when
        /// the press did not land on a top-level node tagged "root".
        /// </summary>
        TreeNode? selected = null;

        /// <summary>
        /// Maps each account name to its character names; each save replaces it with a new
        /// instance, so a reference taken earlier keeps the old contents.
        /// </summary>
        public Dictionary<string, List<string>> accounts = new Dictionary<string, List<string>>();

        public Accounts()
        {
            InitializeComponent();
        }

        private void Accounts_Shown(object sender, EventArgs e)
        {
            Load_Accounts();
        }

        /// <summary>
        /// Rebuilds the whole tree from accounts, then sorts it so accounts and their characters
        /// appear in order.
        /// </summary>
        private void Load_Accounts()
        {
            treeViewChars.Nodes.Clear();
            foreach (var acc in accounts.Keys)
            {
                var nacc = treeViewChars.Nodes.Add(acc);
                nacc.Tag = "root";
                foreach (string chr in accounts[acc])
                {
                    nacc.Nodes.Add(chr);
                }
                treeViewChars.ExpandAll();
            }
            treeViewChars.Sort();
        }

        private void Save_Accounts()
        {
            // Built from scratch so the dictionary mirrors the tree exactly, including renames and
            // moves.
            accounts = new Dictionary<string, List<string>>();
            foreach (TreeNode node in treeViewChars.Nodes)
            {
                string account = node.Text;
                // Accounts left with no characters are dropped from the saved data. Names stay
                // unique, as a rename to another account's name is refused.
                if (node.Nodes.Count > 0)
                {
                    accounts.Add(account, new List<string>());
                    foreach (TreeNode childnode in node.Nodes)
                    {
                        accounts[account].Add(childnode.Text);
                    }
                }
            }
        }

        private void treeViewChars_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Account nodes have no parent, so they cannot be dragged and only characters move.
            if (((TreeNode)e.Item).Parent == null) return;
            if (e.Button == MouseButtons.Left)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void treeViewChars_DragDrop(object sender, DragEventArgs e)
        {
            Point targetPoint = treeViewChars.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = treeViewChars.GetNodeAt(targetPoint);
            if (targetNode == null) return;
            // A drop onto a character goes to that character's account; for example, dropping onto
            // a character under account B moves the dragged node under B.
            if (targetNode.Parent != null) targetNode = targetNode.Parent;
            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // Data that is no tree node, such as a file, moves nothing.
            if (draggedNode == null || targetNode == draggedNode.Parent)
            {
                return;
            }
            if (!draggedNode.Equals(targetNode) && !ContainsNode(draggedNode, targetNode))
            {
                // DragEnter grants the allowed Move effect; in any other case the target is only
                // expanded and the tree resorted.
                if (e.Effect == DragDropEffects.Move)
                {
                    draggedNode.Remove();
                    targetNode.Nodes.Add(draggedNode);
                    Save_Accounts();
                }
                targetNode.Expand();
                treeViewChars.Sort();
            }
        }

        private void treeViewChars_DragOver(object sender, DragEventArgs e)
        {
            Point targetPoint = treeViewChars.PointToClient(new Point(e.X, e.Y));
            // Highlights the node under the pointer as feedback and leaves e.Effect as DragEnter
            // set it.
            treeViewChars.SelectedNode = treeViewChars.GetNodeAt(targetPoint);
        }

        private void treeViewChars_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Walks up from node2 through its parents, returning true if node1 is among them and false
        /// on reaching a top-level node.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;
            return ContainsNode(node1, node2.Parent);
        }

        private void treeViewChars_MouseDown(object sender, MouseEventArgs e)
        {
            selected = treeViewChars.GetNodeAt(e.X, e.Y);
            // Clicks on characters or empty space leave selected null, so they never start a
            // rename.
            if (selected == null || selected.Parent != null || selected.Tag == null || (string)selected.Tag != "root") selected = null;
        }

        private void treeViewChars_Click(object sender, EventArgs e)
        {
            if (selected == null || selected.Parent != null) return;
            treeViewChars.SelectedNode = selected;
            // Label editing is switched on here, and BeforeLabelEdit still cancels edits of
            // character nodes.
            treeViewChars.LabelEdit = true;
            if (!selected.IsEditing) selected.BeginEdit();
        }

        private void treeViewChars_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit was abandoned. "unknown" is refused in any letter case,
            // and so is another account's name.
            if (selected == null || !e.Node.Equals(selected) || e.Label == null || e.Label.Length == 0 || e.Label.ToLower() == "unknown"
                || treeViewChars.Nodes.Cast<TreeNode>().Any(n => n != e.Node && n.Text == e.Label))
            {
                e.CancelEdit = true;
                e.Node.EndEdit(true);
                return;
            }

            // The node's Text does not yet hold the new label while this event runs, so it is
            // assigned before Save_Accounts reads it.
            e.Node.EndEdit(false);
            e.Node.Text = e.Label;

            Save_Accounts();
            selected = null;
        }

        private void treeViewChars_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Only top-level account nodes may be renamed.
            if (e.Node.Parent != null)
            {
                e.CancelEdit = true;
                e.Node.EndEdit(true);
                return;
            }
        }
    }
}
