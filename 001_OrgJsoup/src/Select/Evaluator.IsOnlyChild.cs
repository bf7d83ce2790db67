using Android.Runtime;
using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator {
        public new partial class IsOnlyChild
        {

            /// <summary>
            /// Calls the Java matches method with p0 and p1 and returns its boolean result.
            /// </summary>
            [Register ("matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z", "GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler")]
            public virtual unsafe bool Matches(Element p0, Element p1)
            {
                // The method ID is looked up once and cached in the static field; later calls
                // reuse it.
                if (id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == IntPtr.Zero)
                    id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNIEnv.GetMethodID(class_ref, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z");
                try
                {
                    JValue* __args = stackalloc JValue[2];
                    __args[0] = new JValue(p0);
                    __args[1] = new JValue(p1);
                    bool __ret;
                    // When the runtime type is exactly the bound class, a virtual call reaches the
                    // Java override. A C# subclass takes the nonvirtual path, so the call cannot
                    // loop back into its own managed override.
                    if (GetType() == ThresholdType)
                        __ret = JNIEnv.CallBooleanMethod(Handle, id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_, __args);
                    else
                        __ret = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z"), __args);
                    return __ret;
                }
                finally
                {
                    // Keeps both managed wrappers alive until the Java call returns, so their
                    // handles cannot be collected while Java still uses them.
                    GC.KeepAlive(p0);
                    GC.KeepAlive(p1);
                }
            }
        }
    }
}
