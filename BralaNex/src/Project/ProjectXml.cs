/*
 * Loads and saves a project file holding an ordered list of DDC entries, each a Name attribute
 * plus text content. The constructor reads the file at once into two parallel lists, files and
 * codes, where the same index pairs a name with its text. It fills name, path and modified time
 * only for a .ddcp extension. saveProject writes the children of a tree node back to the same file
 * but leaves the loaded lists and time unchanged, so a new ProjectXml is needed to see the saved
 * state.
 */
namespace BralaNex.Project
{
    using BralaNex;
    using Language;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    public class ProjectXml
    {
        private List<string> codes = new List<string>();
        private System.DateTime fileDatetime = new System.DateTime();
        private List<string> files = new List<string>();
        private string name = "";
        private string path = "";
        private string projectExtension = ".ddcp";
        private string projectFileName;
        private string rootNodeName = "PELNEMEX_DDC_Project";
        private XmlDocument xmlDoc = new XmlDocument();

        public ProjectXml(string projectName)
        {
            this.projectFileName = projectName;
            // Loading runs before the extension test, so a file with another extension is still
            // parsed but leaves name and path empty.
            this.loadProject();
            FileInfo fi = new FileInfo(projectName);
            if (fi.Extension.Equals(this.projectExtension, StringComparison.OrdinalIgnoreCase))
            {
                this.name = UtilityClass.getFileName(fi.Name);
                this.path = fi.DirectoryName;
                if (fi.Exists)
                {
                    this.fileDatetime = File.GetLastWriteTime(projectName);
                }
            }
        }

        private void loadProject()
        {
            FileInfo fi = new FileInfo(this.projectFileName);
            if (fi.Exists)
            {
                this.files.Clear();
                this.codes.Clear();
                try
                {
                    // A null resolver stops the document from fetching external DTDs or entities
                    // while loading.
                    this.xmlDoc.XmlResolver = null;
                    this.xmlDoc.Load(this.projectFileName);
                    // A missing root element makes SelectSingleNode return null, and any
                    // non-element child makes the cast below throw. Both cases end in the catch,
                    // which keeps whatever entries were added before the failure.
                    XmlNodeList children = this.xmlDoc.SelectSingleNode(this.rootNodeName).ChildNodes;
                    foreach (XmlNode child in children)
                    {
                        XmlElement ce = (XmlElement)child;
                        if (ce.Name == "DDC")
                        {
                            string fileName = ce.GetAttribute("Name");
                            this.files.Add(fileName);
                            this.codes.Add(ce.InnerText);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString(), LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        [Category("Project")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
            }
        }

        [Category("Project")]
        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
            }
        }

        [Category("Project")]
        public bool isBlankProject
        {
            get
            {
                // True when the file was missing or held no DDC elements.
                return (this.files.Count == 0);
            }
        }

        [Category("Project")]
        public System.DateTime DateTime
        {
            get
            {
                return this.fileDatetime;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by the caller alter this object's
        /// state; the same holds for Codes.
        /// </summary>
        public List<string> Files()
        {
            return this.files;
        }

        public List<string> Codes()
        {
            return this.codes;
        }

        public bool saveProject(TreeNode ProjectNode)
        {
            try
            {
                // A fresh document is built, so nothing from the loaded file carries over except
                // what the tree nodes hold.
                this.xmlDoc = new XmlDocument();
                XmlElement root = this.xmlDoc.CreateElement(this.rootNodeName);
                foreach (TreeNode node in ProjectNode.Nodes)
                {
                    XmlElement el = this.xmlDoc.CreateElement("DDC");
                    el.SetAttribute("Name", node.Text);
                    // A node whose Tag is not a string still produces a DDC element with its name
                    // but empty text.
                    if (node.Tag is string)
                    {
                        el.InnerText = (string)node.Tag;
                    }
                    root.AppendChild(el);
                }
                this.xmlDoc.AppendChild(root);
                // Save overwrites projectFileName; any exception is shown in a message box and
                // turned into a false result.
                this.xmlDoc.Save(this.projectFileName);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }
    }
}
