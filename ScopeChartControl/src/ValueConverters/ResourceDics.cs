/*
 * Loads an image dictionary once, then uses reflection to set each public static ImageSource field
 * of this namespace's types to the entry keyed by that field's name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class ResourceDics
    {
        static ResourceDictionary itemsRes = null;

        /// <summary>
        /// 图片转换器的每个静态图片字段取ImageDictionary.xaml中与字段同名的图片
        /// </summary>
        public static void Load()
        {
            // Later calls return at once, so the fields are filled only once.
            if (itemsRes != null)
            {
                return;
            }
            itemsRes = new ResourceDictionary { Source = new Uri("/ScopeChartControl;component/src/ValueConverters/ImageDictionary.xaml", UriKind.Relative) };
            var imageFields = typeof(ResourceDics).Assembly.GetTypes()
                .Where(type => type.Namespace == typeof(ResourceDics).Namespace)
                .SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Where(field => field.FieldType == typeof(ImageSource));
            foreach (var field in imageFields)
            {
                // A field name with no matching key gets null from the ResourceDictionary indexer.
                field.SetValue(null, itemsRes[field.Name]);
            }
        }
    }
}
