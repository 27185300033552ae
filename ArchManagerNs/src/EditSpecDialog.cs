/*
 * Edits a named group of file-type strings kept through Utility.Host.AMUser, or creates one when
 * no id is set. The caller sets SetSpecId and may call CenterToRange before showing the form. Load
 * then positions the form and fills the name box and the list. Add and Remove only change the list
 * box and the shared change flag, and Save writes the name and list into the group, flushes, and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ArchManagerNs
{
    public partial class EditSpecDialog : Form
    {
        /// <summary>
        /// Write-only. The default empty id makes Load and Save treat the group as new.
        /// </summary>
        public string SetSpecId
        {
            set { mSpecId = value; }
        }

        public bool WasUpdated
        {
            get { return bUpdates; }
        }

        /// <summary>
        /// Target top-left corner computed by CenterToRange. Load applies it only when both values
        /// are positive, so 0 keeps the default placement.
        /// </summary>
        private int mcx = 0;
        private int mcy = 0;
        /// <summary>
        /// Set by Add and Remove, and at Save also by any edit of the name box; WasUpdated returns
        /// it.
        /// </summary>
        private bool bUpdates = false;
        private string mSpecId = "";

        public EditSpecDialog()
        {
            InitializeComponent();
        }

        private void EditSpecDialog_Load(object sender, EventArgs e)
        {

            if (mcx > 0 && mcy > 0)
            {
                this.Location = new Point(mcx, mcy);
            }


            if (mSpecId.Length == 0)
            {
                this.textBox_groupName.Text = Resources.ProductResources.str_new_file_group;
            }
            else
            {
                AMServeLib.SpecificationGroup specGroup;
                specGroup = Utility.Host.AMUser.GetSpecificationGroupWithId(mSpecId);
                if (specGroup != null)
                {
                    textBox_groupName.Text = specGroup.FriendlyName;

                    for (int i = 0; i < specGroup.SpecificationCount; i++)
                    {
                        listBox_fileTypes.Items.Add(specGroup.GetSpecificationAtIndex(i));
                    }

                }
            }

            this.Text = Resources.ProductResources.str_edit_file_group;
            this.label_fileGroupName.Text = Resources.ProductResources.str_file_group_name;
            this.label_spec.Text = Resources.ProductResources.str_file_type;
            this.button_addFileType.Text = Resources.ProductResources.str_add;
            this.button_removeFileType.Text = Resources.ProductResources.str_remove;
            this.button_saveFileGroup.Text = Resources.ProductResources.str_save;
            this.button_removeFileType.Enabled = false;

        }

        /// <summary>
        /// Only stores a position that centres the form on the midpoint of the two points, using
        /// the form's current size; it must run before Load. Example: corners (100,100) and
        /// (500,400) with a 400×300 form give mcx = 300-200 = 100 and mcy = 250-150 = 100.
        /// </summary>
        public void CenterToRange(Point upperLeft, Point lowerRight)
        {
            mcx = (upperLeft.X + lowerRight.X) / 2 - this.Size.Width / 2;
            mcy = (upperLeft.Y + lowerRight.Y) / 2 - this.Size.Height / 2;
        }

        private void button_saveFileGroup_Click(object sender, EventArgs e)
        {
            // Adding or removing file types, or typing in the name, counts as a change; without
            // one, Save just closes.
            bUpdates |= textBox_groupName.Modified;
            if (bUpdates)
            {
                AMServeLib.SpecificationGroup specGroup;
                if (mSpecId.Length > 0)
                {
                    specGroup = Utility.Host.AMUser.GetSpecificationGroupWithId(mSpecId);
                }
                else
                {
                    // A new group is added to AMUser empty; its name and file types are filled in
                    // below.
                    specGroup = new AMServeLib.SpecificationGroup();

                    Utility.Host.AMUser.AddSpecificationGroup(specGroup);
                }

                if (specGroup != null)
                {
                    specGroup.FriendlyName = textBox_groupName.Text;

                    // Existing file types are removed from the last index down so each index stays
                    // valid. The list box items are then added in display order.
                    int i = specGroup.SpecificationCount;
                    while (i > 0)
                    {
                        i--;
                        specGroup.RemoveSpecification(specGroup.GetSpecificationAtIndex(i));
                    }
 
                    for (i = 0; i < listBox_fileTypes.Items.Count; i++)
                    {
                        specGroup.AddSpecification(listBox_fileTypes.Items[i].ToString());
                    }
                    // After the loop, i equals the item count. A group left with no file types is
                    // removed rather than kept.
                    if (i == 0)
                    {
                        Utility.Host.AMUser.RemoveSpecificationGroup(specGroup);
                    }


                    Utility.Host.AMUser.FlushSpecificationGroups();

                }

            }

            Close();
        }

        /// <summary>
        /// Only a lone selection's index is remembered, so the selection can move to the item that
        /// takes its place. For example, removing index 4 of 5 items clamps to 3, and emptying the
        /// list gives -1. Items are removed from the end of SelectedItems because that collection
        /// shrinks with each removal.
        /// </summary>
        private void button_removeFileType_Click(object sender, EventArgs e)
        {
            int baseIndex = -1;

            int i = listBox_fileTypes.SelectedItems.Count;

            if (i == 1)
            {
                baseIndex = listBox_fileTypes.SelectedIndices[0];
            }

            while (i > 0)
            {
                i--;
                listBox_fileTypes.Items.Remove(listBox_fileTypes.SelectedItems[i]);
            }

            if (baseIndex > (listBox_fileTypes.Items.Count - 1))
                baseIndex = (listBox_fileTypes.Items.Count - 1);

            listBox_fileTypes.SelectedIndex = baseIndex;

            // This runs after setting SelectedIndex, whose change event re-enables the button, so
            // the disable here takes effect.
            if (listBox_fileTypes.Items.Count == 0 || baseIndex == -1)
            {
                button_removeFileType.Enabled = false;
            }

            bUpdates = true;
        }

        private void button_addFileType_Click(object sender, EventArgs e)
        {
            // Empty text adds nothing, but the text box is cleared and the change flag set either
            // way.
            if (textBox_fileType.Text.Length > 0)
                listBox_fileTypes.Items.Add(textBox_fileType.Text);
            textBox_fileType.Text = "";

            bUpdates = true;
        }

        private void listBox_fileTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_removeFileType.Enabled = true;
        }


    }
}
