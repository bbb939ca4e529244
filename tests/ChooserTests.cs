/*
 * Checks the mesh chooser form. Given an existing mesh file, it fills its resource list from the
 * folder above the mesh, that folder's subfolders and the zip files in them. Given no usable mesh,
 * it leaves its open, add and remove controls off. Removing entries must update the list and the
 * tree together. List and Tree turn the resource paths and the tree node texts into strings of one
 * form, so the two can be compared entry by entry and in order.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tools.Viewers.MeshViewer;
using Xunit;
using static Tests.Script;

namespace Tests
{
    public class ChooserTests
    {
        private static string[] List(FormMeshChooser chooser)
        {
            // Formats each entry as "(Type) - Path", the text each tree node is expected to carry,
            // so that the equality at the end of each test checks both content and order.
            return chooser.ResourcePaths.Select(p => "(" + p.Type + ") - " + p.Path).ToArray();
        }

        private static string[] Tree(FormMeshChooser chooser)
        {
            return Find<TreeView>(chooser, "treeResources").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void WithAMeshTheChooserListsTheParentItsSubfoldersAndTheirZips()
        {
            // The mesh goes into the meshes subfolder, so the chooser has to search one level up
            // from it. The zip files are empty because only their paths are checked.
            string parent = NewFolder("meshes", "textures");
            string mesh = Path.Combine(parent, "meshes", "cube.mesh");
            File.Copy(Cube, mesh);
            File.WriteAllText(Path.Combine(parent, "a.zip"), "");
            File.WriteAllText(Path.Combine(parent, "textures", "b.ZIP"), "");
            // b.ZIP must be found despite its upper-case extension, while c.txt must be left out.
            File.WriteAllText(Path.Combine(parent, "textures", "c.txt"), "");

            using (FormMeshChooser chooser = new FormMeshChooser(mesh))
            {
                Assert.Equal(mesh, Find<TextBox>(chooser, "textBoxBrowser").Text);
                Assert.Equal("cube.mesh", chooser.MeshName);
                Assert.False(Find<Button>(chooser, "buttonBrowser").Enabled);
                Assert.True(Find<Button>(chooser, "buttonOpenMesh").Enabled);
                string[] expected =
                {
                    "(Folder) - " + parent,
                    "(ZipFile) - " + Path.Combine(parent, "a.zip"),
                    "(Folder) - " + Path.Combine(parent, "meshes"),
                    "(Folder) - " + Path.Combine(parent, "textures"),
                    "(ZipFile) - " + Path.Combine(parent, "textures", "b.ZIP"),
                };
                // Both sides are sorted because the list's order is not what is under test here;
                // the next line then holds the tree to the list's exact order.
                Assert.Equal(expected.OrderBy(s => s), List(chooser).OrderBy(s => s));
                Assert.Equal(List(chooser), Tree(chooser));
            }
        }

        [Fact]
        public void WithoutAMeshOpenAddAndRemoveAreOff()
        {
            string text = Path.Combine(NewFolder(), "notes.txt");
            File.WriteAllText(text, "");
            // A null path, an existing file that is not a mesh, and a .mesh path that does not
            // exist must each leave the chooser without a mesh.
            foreach (string path in new[] { null, text, Path.Combine(NewFolder(), "missing.mesh") })
            {
                using (FormMeshChooser chooser = new FormMeshChooser(path))
                {
                    Assert.True(Find<Button>(chooser, "buttonBrowser").Enabled);
                    Assert.False(Find<Button>(chooser, "buttonOpenMesh").Enabled);
                    Assert.False(Tool(chooser, "buttonAdd").Enabled);
                    Assert.False(Tool(chooser, "buttonRemove").Enabled);
                    Assert.Empty(chooser.ResourcePaths);
                }
            }
        }

        [Fact]
        public void RemoveKeepsTheListAndTheTreeInStep()
        {
            using (FormMeshChooser chooser = new FormMeshChooser(Cube))
            {
                string[] before = List(chooser);
                TreeView tree = Find<TreeView>(chooser, "treeResources");
                // Selects the second node, so the expected list is the earlier one with its entry
                // at index 1 dropped.
                tree.SelectedNode = tree.Nodes[1];
                // The remove button is a drop-down, so its two actions are reached through
                // DropDownItems rather than by clicking the button.
                ToolStripDropDownItem remove = (ToolStripDropDownItem)Tool(chooser, "buttonRemove");

                remove.DropDownItems["buttonRemoveSelected"].PerformClick();
                Assert.Equal(before.Where((p, i) => i != 1), List(chooser));
                Assert.Equal(List(chooser), Tree(chooser));

                remove.DropDownItems["buttonRemoveAll"].PerformClick();
                Assert.Empty(chooser.ResourcePaths);
                Assert.Empty(Tree(chooser));
            }
        }
    }
}
