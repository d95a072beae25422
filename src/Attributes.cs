/*
 * Property attributes that let the activity designer show localized category, display name and
 * description text. Each constructor stores a resource key, and each lookup asks the strongly
 * typed resource class's ResourceManager for that key, falling back to the base attribute's own
 * behaviour when no such resource exists. The activities pass nameof(Resources.X), so the key
 * equals the resource property name, which the designer class also uses as its lookup key.
 */
using System.ComponentModel;

namespace UiPath.Cognitive.Activities
{
    /// <summary>
    /// Localized version of CategoryAttribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category)
            : base(category)
        {
        }

        /// <summary>
        /// ResourceManager.GetString returns null for a missing key, so the ?? hands the value to
        /// CategoryAttribute's own lookup instead.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return Properties.UiPath_Cognitive_Activities.ResourceManager.GetString(value) ??
                base.GetLocalizedString(value);
        }
    }

    /// <summary>
    /// Localized version of DisplayNameAttribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string displayName)
            : base(displayName)
        {
        }

        /// <summary>
        /// A key with no resource falls back to the raw string given to the constructor.
        /// </summary>
        public override string DisplayName => Properties.UiPath_Cognitive_Activities.ResourceManager.GetString(DisplayNameValue) ??
            base.DisplayName;
    }

    /// <summary>
    /// Localized version of DescriptionAttribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string displayName)
            : base(displayName)
        {
        }

        public override string Description => Properties.UiPath_Cognitive_Activities.ResourceManager.GetString(DescriptionValue) ??
            base.Description;
    }
}
