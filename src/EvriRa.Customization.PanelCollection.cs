#if !ONLY_NAMESPACE_DECLARATION
namespace Autodesk.AutoCAD.Customization
{
    using System;
    using System.Collections.Specialized;

    public class PanelCollection : CustomizationCollection
    {
        protected PanelSet Owner { get { return base.Owner as PanelSet; } }

        // Constructor
        internal PanelCollection(CustomizationElement owner) : base(owner)
        {
        }

        internal PanelCollection(CustomizationElement owner, CustomizationCollection nodes) : base(owner)
        {
            foreach (Panel panel in nodes)
            {
                List.Add(panel);
            }
        }

        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is Panel))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        public void Add(Panel panel)
        {
            if (!CustomizationSection.IsParsing && List.Contains(panel))
                                return;
            OnInsert(List.Count, panel);
            List.Add(panel);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(Panel element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }

        // The Indexer
        public Panel this[int index]
        {
            get { return (Panel)List[index]; }
            set { List[index] = value; }
        }

        public void Insert(int index, Panel value)
        {
            List.Insert(index, value);
        }

        public int IndexOf(Panel value)
        {
            return List.IndexOf(value);
        }

        public bool Contains(Panel value)
        {
            return List.Contains(value);
        }

        public void CopyTo(Panel[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public StringCollection AllAliases
        {
            get
            {
                StringCollection aliasCollection = new StringCollection();
                foreach (Panel tmpPanel in List)
                {
                    foreach (String tmpAlias in tmpPanel.Aliases)
                    {
                        if (!aliasCollection.Contains(tmpAlias.ToUpper()))
                        {
                            aliasCollection.Add(tmpAlias.ToUpper());
                        }
                    }
                }
                return aliasCollection;
            }
        }

        public Panel Clone(Panel sourcePanel, Panel insertBefore, ref ContainerCloneAction action)
        {
            int index = -1;
            if (insertBefore != null)
            {
                index = this.IndexOf(insertBefore);
            }

            Panel panel = null;
            string duplicateAlias = null;
            bool flag = !IsNameFree(sourcePanel.Name); // Treat unset NameAttribute as duplicate with name "null".

            // Check for duplicate aliases
            if (!flag)
            {
                if (sourcePanel.Aliases.Count > 0)
                {
                    foreach (string tmpAlias in sourcePanel.Aliases)
                    {
                        if (null != (panel = FindPanelWithAlias(tmpAlias)))
                        {
                            flag = true;
                            duplicateAlias = tmpAlias;
                            break;
                        }
                    }
                }
            }

            if (flag)
            {
                switch (action)
                {
                    case ContainerCloneAction.Check:
                        throw new DuplicateContainerException(duplicateAlias);
                    case ContainerCloneAction.Rename:
                    {
                        int num = 0;
                        string str = LocalAPIResources.GetString("CSTW_CopyOf") + sourcePanel.Name.ToString();
                        String tmpAlias = str.Trim();
                        tmpAlias = tmpAlias.Replace(" ", "_");
                        while (!IsNameFree(str) || null != FindPanelWithAlias(tmpAlias))
                        {
                            num++;
                            str = LocalAPIResources.GetString("CSTW_CopyOf") + sourcePanel.Name.ToString() + num.ToString();
                            tmpAlias = str.Trim();
                            tmpAlias = tmpAlias.Replace(" ", "_");
                        }
                        panel = new Panel(Owner, sourcePanel, index);
                        panel.Name = str;
                        stripDuplicateAliases(panel.Aliases);
                        panel.Aliases.Add(tmpAlias);
                        break;
                    }
                    case ContainerCloneAction.Replace:
                        if (panel == null)
                        {
                            panel = FindPanelWithName(sourcePanel.Name);
                        }
                        if (panel != null)
                        {
                            panel.Replace(sourcePanel);
                        }
                        break;
                }
            }
            else
            {
                panel = new Panel(Owner, sourcePanel, index);
            }
            if (panel != null)
            {
                OnModified();
            }
            return panel;
        }

        private void stripDuplicateAliases(AliasCollection aliases)
        {
            if (aliases != null)
            {
                for (int i = aliases.Count - 1; i >= 0; --i)
                {
                    if (FindPanelWithAlias(aliases[i]) != null)
                    {
                        aliases.Remove(i);
                    }
                }
            }
        }

        public bool IsNameFree(string panelName)
        {
            if (panelName == null)
            {
                return false;
            }
            foreach (Panel tmpPanel in List)
            {
                if (tmpPanel.Name != null && Util.IsEqualNoCase(tmpPanel.Name, panelName))
                {
                    return false;
                }
            }
            return true;
        }

        public Panel FindPanelWithName(string panelName)
        {
            if (panelName == null)
            {
                return null;
            }
            foreach (Panel tmpPanel in List)
            {
                if (tmpPanel.Name != null && Util.IsEqualNoCase(tmpPanel.Name, panelName))
                {
                    return tmpPanel;
                }
            }
            return null;
        }

        public Panel FindPanelWithAlias(string panelAlias)
        {
            if (panelAlias == null)
            {
                return null;
            }
            foreach (Panel tmpPanel in List)
            {
                foreach (string tmpAlias in tmpPanel.Aliases)
                {
                    if (Util.IsEqualNoCase(tmpAlias, panelAlias))
                    {
                        return tmpPanel;
                    }
                }
            }
            return null;
        }
    }

} // namespace Autodesk.AutoCAD.Customization

#endif // !ONLY_NAMESPACE_DECLARATION
