using iPrintLite.Localization;
using System;
using System.ComponentModel;

namespace iPrintLite
{
    /// <summary>
    /// Custom attribute to provide a property's
    /// DescriptionAttribute from a resource file.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private bool _replaced = false;

        /// <summary>
        /// Creates the attribute with the resource key of the Description
        /// </summary>
        public LocalizableDescriptionAttribute(string resourceKey) : base(resourceKey)
        {
        }

        /// <summary>
        /// Localize the Description
        /// </summary>
        public override string Description
        {
            get
            {
                if (!_replaced)
                {
                    // Set before the lookup, so a throwing lookup is never retried.
                    _replaced = true;
                    // Looked up once, under the UI culture current at first read; a missing key
                    // shows as "<key>" rather than null.
                    DescriptionValue = Resources.ResourceManager.GetString(base.DescriptionValue) ?? $"<{base.DescriptionValue}>";
                }
                return base.Description;
            }
        }
    }
}
