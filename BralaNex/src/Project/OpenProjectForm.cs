/*
 * A dialog that asks whether to create a project, open one, or reopen a recent one, and reports
 * the choice through toOpen after it closes. The recent list is copied as text from the caller's
 * menu items, and the recent option stays disabled unless a collection is given. Labels are
 * replaced with language-resource text on Load.
 */
using System;
using System.Windows.Forms;

namespace BralaNex.Project
{
    /// <summary>
    /// 選擇專案開啟方式;
    /// </summary>
    public partial class OpenProjectForm : Form
    {
        /// <summary>
        /// 0~n:專案索引號 ;
        /// -1:開啟專案資料庫 ;
        /// -2:新增專案資料庫 ;
        /// </summary>
        public int toOpen {
            // The radio buttons are checked first: new gives -2 and open gives -1. Otherwise the
            // result is the combo box's selected index, 0 for the first recent item.
            get {
                if (rdbNewProject.Checked) {
                    return -2;
                }
                if (rdbOpenProject.Checked) {
                    return -1;
                }
                return cmbProjects.SelectedIndex; 
            }
        }
        public OpenProjectForm(ToolStripItemCollection items) {
            InitializeComponent();
            // Any non-null collection, even an empty one, enables the recent option, and the first
            // item is preselected only when one exists.
            if (items != null) {
                for (int i = 0; i < items.Count; i++) {
                    cmbProjects.Items.Add(items[i].Text);
                }
                rdbOldProject.Enabled = true;
                if (items.Count > 0) {
                    cmbProjects.SelectedIndex = 0;
                }
            }
        }
        private void cmbProjects_Click(object sender, EventArgs e) {
            // Clicking the list checks the recent option, so toOpen returns the chosen index.
            rdbOldProject.Checked = true;
        }

        void loadLang() {
            btnOk.Text = Language.LangTools.GetString("sBtnOk");
            btnEsc.Text = Language.LangTools.GetString("sCancel");
            rdbNewProject.Text = Language.LangTools.GetString("sNewProject");
            rdbOpenProject.Text = Language.LangTools.GetString("sOpenProject");
            rdbOldProject.Text = Language.LangTools.GetString("sRecentProjects");
            this.Text = Language.LangTools.GetString("sOpenProjectForm");
        }
        private void OpenProjectForm_Load(object sender, EventArgs e)
        {
            loadLang();
        }
    }
}
