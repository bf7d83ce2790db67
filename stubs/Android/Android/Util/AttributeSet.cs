// Stand-in for Mono.Android's Android.Util.IAttributeSet: the XML attributes of a layout element,
// handed to a view's (Context, IAttributeSet) constructor by the layout inflater.
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
    }

    /// <summary>
    /// The attributes of one layout element.
    /// </summary>
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XAttribute[] attributes;

        public XmlAttributeSet(XElement element)
        {
            attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
        }

        public string GetAttributeValue(string namespaceURI, string name)
        {
            XAttribute a = attributes.FirstOrDefault(x => x.Name.LocalName == name && (namespaceURI == null || x.Name.NamespaceName == namespaceURI));
            return a?.Value;
        }

        /// <summary>
        /// An attribute by local name, whatever its prefix (android:, app:, none).
        /// </summary>
        public string Get(string name)
        {
            return attributes.FirstOrDefault(x => x.Name.LocalName == name)?.Value;
        }
    }
}
