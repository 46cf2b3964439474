// Replacement for the localizable grid attributes of the maker's visualization library
// (torneTec.Visualization), which cannot be had: each looks its text up by id in the named resources.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace torneTec.Visualization
{
    /// <summary>Display name read from resources.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string m_BaseName;
        private readonly string m_AssemblyName;
        private string m_Text;

        /// <summary>Creates the attribute for the resource id in BaseName of AssemblyName.</summary>
        public LocalizableDisplayNameAttribute(string ResourceId, string BaseName, string AssemblyName)
            : base(ResourceId)
        {
            m_BaseName = BaseName;
            m_AssemblyName = AssemblyName;
        }

        /// <summary>The resource text.</summary>
        public override string DisplayName
        {
            get
            {
                return m_Text ?? (m_Text = LocalizableText.Get(base.DisplayName, m_BaseName, m_AssemblyName));
            }
        }
    }

    /// <summary>Description read from resources.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly string m_BaseName;
        private readonly string m_AssemblyName;
        private string m_Text;

        /// <summary>Creates the attribute for the resource id in BaseName of AssemblyName.</summary>
        public LocalizableDescriptionAttribute(string ResourceId, string BaseName, string AssemblyName)
            : base(ResourceId)
        {
            m_BaseName = BaseName;
            m_AssemblyName = AssemblyName;
        }

        /// <summary>The resource text.</summary>
        public override string Description
        {
            get
            {
                return m_Text ?? (m_Text = LocalizableText.Get(base.Description, m_BaseName, m_AssemblyName));
            }
        }
    }

    /// <summary>Category read from resources.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class LocalizableCategoryAttribute : CategoryAttribute
    {
        private readonly string m_BaseName;
        private readonly string m_AssemblyName;

        /// <summary>Creates the attribute for the resource id in BaseName of AssemblyName.</summary>
        public LocalizableCategoryAttribute(string ResourceId, string BaseName, string AssemblyName, int SortOrder)
            : base(ResourceId)
        {
            m_BaseName = BaseName;
            m_AssemblyName = AssemblyName;
            this.SortOrder = SortOrder;
        }

        /// <summary>Position of the category in the grid.</summary>
        public int SortOrder { get; private set; }

        /// <summary>The resource text.</summary>
        protected override string GetLocalizedString(string value)
        {
            return LocalizableText.Get(value, m_BaseName, m_AssemblyName);
        }
    }

    /// <summary>Resource lookup of the localizable attributes.</summary>
    internal static class LocalizableText
    {
        /// <summary>Text of ResourceId in BaseName of AssemblyName, or the id where there is none.</summary>
        internal static string Get(string ResourceId, string BaseName, string AssemblyName)
        {
            ResourceManager manager = new ResourceManager(BaseName, Assembly.Load(AssemblyName));
            return manager.GetString(ResourceId) ?? ResourceId;
        }
    }
}
