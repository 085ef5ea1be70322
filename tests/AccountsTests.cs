/*
 * Drives the account dialog through its tree view as a user would, then checks the dictionary it
 * hands back. Show gives the form a dictionary and runs an action against its single TreeView once
 * the form is shown, then closes it and returns form.accounts. Raise calls TreeView's protected On
 * handlers by reflection, so Click and Drop can fake mouse and drag input. Each dialog gets fresh
 * data from Sample, so one run's edits can't reach another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace eqinv
{
    /// <summary>
    /// Each test does what the caller does: fills accounts, shows the dialog, and reads accounts
    /// back once it has closed. While it is shown, the tree gets the events a user would raise.
    /// </summary>
    public class AccountsTests
    {
        static Dictionary<string, List<string>> Sample() => new Dictionary<string, List<string>>
        {
            { "Main", new List<string> { "Cleric", "Bard" } },
            { "Zed", new List<string> { "Rogue" } },
            { "Alt", new List<string> { "Wizard" } },
        };

        static Dictionary<string, List<string>> Show(Dictionary<string, List<string>> accounts, Action<TreeView> act)
        {
            using (var form = new Accounts())
            {
                form.accounts = accounts;
                // The action's exception is caught so Close still runs and ShowDialog returns; the
                // failure is then reported by Assert.Null.
                Exception? error = null;
                form.Shown += (s, e) =>
                {
                    try { act(form.Controls.OfType<TreeView>().Single()); }
                    catch (Exception x) { error = x; }
                    form.Close();
                };
                form.ShowDialog();
                Assert.Null(error);
                return form.accounts;
            }
        }

        static TreeNode Node(TreeNodeCollection nodes, string text) => nodes.Cast<TreeNode>().Single(n => n.Text == text);

        /// <summary>
        /// GetMethod looks for a non-public instance overload whose one parameter is exactly the
        /// runtime type of args: a MouseEventArgs picks OnMouseDown(MouseEventArgs), a
        /// NodeLabelEditEventArgs picks OnAfterLabelEdit(NodeLabelEditEventArgs).
        /// </summary>
        static void Raise(TreeView tree, string name, EventArgs args) =>
            typeof(TreeView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(tree, new object[] { args });

        static void Click(TreeView tree, TreeNode node)
        {
            // The press sits two pixels inside the node's bounds so that it lands on the node
            // itself rather than on its edge.
            Raise(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
            Raise(tree, "OnClick", EventArgs.Empty);
        }

        static void Drop(TreeView tree, object dragged, TreeNode target)
        {
            // DragEventArgs carries screen coordinates, so the node's client point is converted
            // first; the same args then go to DragEnter and DragDrop, the order of a real drag.
            Point p = tree.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            var args = new DragEventArgs(new DataObject(dragged), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.None);
            Raise(tree, "OnDragEnter", args);
            Raise(tree, "OnDragDrop", args);
        }

        [Fact]
        public void ListsAccountsWithTheirCharactersExpandedAndSorted()
        {
            string[]? listed = null;
            // Each account becomes name, "+" if expanded or "-" if not, a colon, then its
            // characters; "Main+:Bard,Cleric" shows Sample's Cleric, Bard reordered.
            Show(Sample(), tree => listed = tree.Nodes.Cast<TreeNode>()
                .Select(a => a.Text + (a.IsExpanded ? "+" : "-") + ":" + string.Join(",", a.Nodes.Cast<TreeNode>().Select(c => c.Text)))
                .ToArray());
            Assert.Equal(new[] { "Alt+:Wizard", "Main+:Bard,Cleric", "Zed+:Rogue" }, listed);
        }

        [Fact]
        public void RenamesAClickedAccountAndRefusesBadNamesAndCharacters()
        {
            var result = Show(Sample(), tree =>
            {
                TreeNode main = Node(tree.Nodes, "Main");
                Click(tree, main);
                Raise(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(main, "Prime"));
            });
            // The rename is expected to move Main's list under the new key Prime.
            Assert.Equal(new[] { "Alt", "Prime", "Zed" }, result.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "Bard", "Cleric" }, result["Prime"]);

            var accounts = Sample();
            NodeLabelEditEventArgs? characterEdit = null;
            result = Show(accounts, tree =>
            {
                TreeNode zed = Node(tree.Nodes, "Zed");
                // An empty label, a null label (a cancelled edit), "UNKNOWN" and the name of an
                // existing account are each expected to be refused.
                foreach (string? label in new[] { "", null, "UNKNOWN", "Main" })
                {
                    Click(tree, zed);
                    Raise(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(zed, label));
                }
                characterEdit = new NodeLabelEditEventArgs(Node(zed.Nodes, "Rogue"));
                Raise(tree, "OnBeforeLabelEdit", characterEdit);
            });
            // The refused edits should hand back the very dictionary instance the form was given.
            Assert.Same(accounts, result);
            // Character nodes are expected to refuse editing before it starts.
            Assert.True(characterEdit!.CancelEdit);
        }

        [Fact]
        public void MovesADroppedCharacterToTheAccountUnderIt()
        {
            var result = Show(Sample(), tree =>
            {
                TreeNode alt = Node(tree.Nodes, "Alt");
                Drop(tree, Node(Node(tree.Nodes, "Zed").Nodes, "Rogue"), alt);
                Drop(tree, Node(Node(tree.Nodes, "Main").Nodes, "Cleric"), Node(alt.Nodes, "Wizard"));
            });
            // Zed is expected to vanish once its only character has moved away.
            Assert.Equal(new[] { "Alt", "Main" }, result.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "Cleric", "Rogue", "Wizard" }, result["Alt"].OrderBy(c => c));
            Assert.Equal(new[] { "Bard" }, result["Main"]);

            var accounts = Sample();
            result = Show(accounts, tree =>
            {
                TreeNode main = Node(tree.Nodes, "Main");
                // A drop onto the character's own account, and a drop of a plain string, are both
                // expected to change nothing.
                Drop(tree, Node(main.Nodes, "Bard"), main);
                Drop(tree, "/tmp/file.txt", main);
            });
            Assert.Same(accounts, result);
        }
    }
}
