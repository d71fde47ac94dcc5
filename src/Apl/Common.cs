using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using SELLEZO.p5069_62.Properties;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 共通処理
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// The language of the setting; anything else than a known code shows English.
        /// </summary>
        internal static Language CurrentLanguage =>
            System.Enum.TryParse(Settings.Default.Language, out Language lang) ? lang : Language.en;

        /// <summary>
        /// The text of the current language, or the first text when the list has none for it.
        /// </summary>
        internal static string GetCurrentText(List<string> texts)
        {
            if (texts == null || texts.Count == 0)
            {
                return string.Empty;
            }
            var index = (int)CurrentLanguage;
            return texts[index < texts.Count ? index : 0] ?? string.Empty;
        }

        /// <summary>
        /// Re-applies the designer resources of the control tree for the language. Every user
        /// control or form inside applies its own resources first, then its container's.
        /// </summary>
        public static void ApplyResources(Control ctl, string language)
        {
            ApplyLayout(ctl, new CultureInfo(language));
        }

        /// <summary>
        /// The control takes its own layout size while its children take theirs, so that anchored
        /// children keep their margins; its container is held meanwhile, then fits it again.
        /// </summary>
        private static void ApplyLayout(Control ctl, CultureInfo culture)
        {
            ctl.Parent?.SuspendLayout();
            ApplyResources(new ComponentResourceManager(ctl.GetType()), ctl, "$this", culture);
            ApplyChildren(ctl, culture);
            ctl.Parent?.ResumeLayout();
        }

        private static void ApplyChildren(Control container, CultureInfo culture)
        {
            var resources = new ComponentResourceManager(container.GetType());
            ApplyTree(resources, container, culture);
        }

        private static void ApplyTree(ComponentResourceManager resources, Control parent, CultureInfo culture)
        {
            foreach (Control child in parent.Controls)
            {
                // A control with a layout of its own (a page inside a page) applies it first;
                // other controls, whatever their base, take their container's.
                if (child.GetType().Assembly.GetManifestResourceInfo(child.GetType().FullName + ".resources") != null)
                {
                    ApplyLayout(child, culture);
                    ApplyResources(resources, child, child.Name, culture);
                    continue;
                }
                ApplyResources(resources, child, child.Name, culture);
                if (child is DataGridView grid)
                {
                    foreach (DataGridViewColumn column in grid.Columns)
                    {
                        ApplyResources(resources, column, column.Name, culture);
                    }
                }
                ApplyTree(resources, child, culture);
            }
        }

        private static void ApplyResources(ComponentResourceManager resources, object target, string name, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            try
            {
                resources.ApplyResources(target, name, culture);
            }
            catch (MissingManifestResourceException)
            {
                // Types made in code have no resx; they keep their settings.
            }
        }

        /// <summary>
        /// Copies an object by serialising and deserialising it.
        /// </summary>
        public static object DeepCopy(object target)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, target);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }
}
