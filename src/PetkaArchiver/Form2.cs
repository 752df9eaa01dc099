/*
 * Sets the label to Status.NameVer once InitializeComponent has created that label.
 */
using System;
using System.Windows.Forms;

namespace PetkaArchiver
{
    public partial class Form2 : Form
    {
        #region Main

        public Form2()
        {
            InitializeComponent();
            LabelNameVer.Text = Status.NameVer;
        }

        #endregion
    }
}
