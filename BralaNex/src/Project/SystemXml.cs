/*
 * Keeps the lists of recently opened files and projects and the selected device number, stored as
 * XML in DDC.conf in the application's startup folder. The constructor loads the file.
 * addRecentFile and addRecentProject check the path, move it to the end of its list and save the
 * whole file again. saveConfig rebuilds the document from memory each time, so the in-memory lists
 * alone decide the file's content. Errors are shown in a message box instead of being thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace BralaNex.Project
{
    public class SystemXml
    {
        string projectFileName = Application.StartupPath + "\\DDC.conf";
        string rootNodeName = "PELNEMEX_DDC_Conf";
        List<string> recentProjects = new List<string>();
        List<string> recentFiles = new List<string>();
        XmlDocument xmlDoc = new System.Xml.XmlDocument();
        /// <summary>
        /// Set through SelectedDevice but written to disk only on the next saveConfig call.
        /// </summary>
        uint selectdevice = 0;
        public SystemXml()
        {
            loadConfig();
        }
        public List<string> RecentProjects { get { return recentProjects; } }
        public uint SelectedDevice{ get { return selectdevice; } set { selectdevice = value; } }
        public List<string> RecentFiles { get { return recentFiles; } }
        /// <summary>
        /// Returns a new list with one file name per stored path, in the same order.
        /// </summary>
        public List<string> RecentProjectsName
        {
            get
            {
                List<string> nm = new List<string>();
                foreach (string str in recentProjects)
                {
                    nm.Add(UtilityClass.getFileName(str));
                }
                return nm;
            }
        }
        public List<string> RecentFilesName
        {
            get
            {
                List<string> nm = new List<string>();
                foreach (string str in recentFiles)
                {
                    nm.Add(UtilityClass.getFileName(str));
                }
                return nm;
            }

        }
        public void addRecentFile(string Name)
        {
            try
            {
                FileInfo inf = new FileInfo(Name);
                // FileInfo.Extension includes the leading dot and is lowercased here, so the path
                // must exist and its extension must match ddcFileExtension exactly.
                if (!inf.Exists || !inf.Extension.ToLower().Equals(UtilityClass.ddcFileExtension))
                {
                    MessageBox.Show(Language.LangTools.GetString("sFileError")+" : " + Name, Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // An existing entry with the same path, compared case-sensitively, is removed so
                // that re-adding moves it to the end. The break is needed because removing inside
                // foreach would invalidate the enumeration.
                foreach (string str in recentFiles)
                {
                    if (str.Equals(Name))
                    {
                        recentFiles.Remove(str);
                        break;
                    }
                }
                // The list holds at most 20 paths, newest last: adding a 21st drops the one at
                // index 0.
                if (recentFiles.Count >= 20)
                    recentFiles.RemoveAt(0);
                recentFiles.Add(Name);
                saveConfig();
               
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void addRecentProject(string DIR)
        {
            try
            {
                // Same rules as addRecentFile, applied to paths with the project extension.
                FileInfo inf = new FileInfo(DIR);
                if (!inf.Exists || !inf.Extension.ToLower().Equals(UtilityClass.ddcProjectExtension))
                {
                    MessageBox.Show(Language.LangTools.GetString("sPathError")+" : " + DIR, Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                foreach (string str in recentProjects)
                {
                    if (str.Equals(DIR))
                    {
                        recentProjects.Remove(str);
                        break;
                    }
                }
                if (recentProjects.Count >= 20)
                    recentProjects.RemoveAt(0);
                recentProjects.Add(DIR);
                saveConfig();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void saveConfig()
        {
            try
            {
                // The file is rewritten whole: projects first, then files, then one DDC element
                // carrying the device number.
                xmlDoc = new System.Xml.XmlDocument();
                XmlElement root = xmlDoc.CreateElement(rootNodeName);
                XmlElement part;
                foreach (string str in recentProjects)
                {
                    part = xmlDoc.CreateElement("RecentProject");
                    part.SetAttribute("NAME", str);
                    root.AppendChild(part);
                }
                foreach (string str in recentFiles)
                {
                    part = xmlDoc.CreateElement("RecentFile");
                    part.SetAttribute("NAME", str);
                    root.AppendChild(part);
                }
                part = xmlDoc.CreateElement("DDC");
                part.SetAttribute("DEVICE", selectdevice.ToString());
                root.AppendChild(part);
                xmlDoc.AppendChild(root);
                xmlDoc.Save(projectFileName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        void loadConfig()
        {
            FileInfo inf = new FileInfo(projectFileName);
            // With no file, the lists stay empty and the device stays 0.
            if (inf.Exists)
            {
                recentProjects.Clear();
                recentFiles.Clear();
                try
                {
                    // Without a resolver, external resources referenced by the file are not
                    // fetched.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(projectFileName);
                    // A file lacking the root element makes SelectSingleNode return null, so this
                    // throws; the exception is caught below and shown.
                    XmlNodeList nodeList = xmlDoc.SelectSingleNode(rootNodeName).ChildNodes;
                    XmlElement element;
                    foreach (XmlNode node in nodeList)
                    {
                        // Any child that is not an element, such as a comment, fails this cast and
                        // stops the loading; entries read before it are kept.
                        element = ((XmlElement)node);
                        if (element.Name == "RecentProject")
                        {
                            string str = element.GetAttribute("NAME");
                            FileInfo id = new FileInfo(str);
                            // Paths whose files no longer exist are dropped, so the next save
                            // removes them from the file.
                            if (id.Exists)
                            {
                                recentProjects.Add(str);
                            }

                        }
                        else if (element.Name == "RecentFile")
                        {
                            string str = element.GetAttribute("NAME");
                            FileInfo id = new FileInfo(str);
                            if (id.Exists)
                            {
                                recentFiles.Add(str);
                            }

                        }
                        else if (element.Name == "DDC")
                        {
                            // Text that does not parse sets the device to 0.
                            uint.TryParse(element.GetAttribute("DEVICE"), out selectdevice);
                        }
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString(), Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
