/*
 * Base wrapper for the Java class org.jsoup.select.Evaluator, which every nested evaluator in this
 * partial class extends. It caches its Java class reference and exposes Matches, which calls
 * Java's matches on the wrapped object with two elements and returns the boolean. A registered
 * handler lets Java call back into a managed Matches override.
 */
using Android.Runtime;
using System;

namespace Org.Jsoup.Select
{
	 [Register ("org/jsoup/select/Evaluator", DoNotGenerateAcw=true)]
	 public partial class Evaluator : Java.Lang.Object
	 {
        /// <summary>
        /// Cache for the Evaluator class reference. The nested classes hide it with their own
        /// fields, so their lookups do not overwrite this one.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("org/jsoup/select/Evaluator", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get {
                return class_ref;
            }
        }

        protected override Type ThresholdType {
            get {
                return typeof (Evaluator);
            }
        }

        /// <summary>
        /// Wraps an existing Java evaluator; the nested evaluators chain to this constructor.
        /// </summary>
        protected Evaluator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

    private static Delegate cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    private static IntPtr id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    /// <summary>
    /// Builds the delegate over n_Matches only once. The third Register argument on Matches names
    /// this method.
    /// </summary>
    static Delegate GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler ()
    {
        if (cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == null)
            cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_);
        return cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    }

    static bool n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    {
        // GetObject returns the managed wrapper for the Java this, typed as Evaluator, so the
        // instance may be a nested evaluator or a managed subclass.
        Evaluator __this = global::Java.Lang.Object.GetObject<Evaluator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p1 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
        // A virtual call, so the override in the runtime type of __this is what runs.
        return __this.Matches (p0, p1);
    }

    /// <summary>
    /// Java's matches is abstract; the call dispatches virtually to the evaluator's own Java class,
    /// so evaluators that declare no Matches of their own (Tag) still match by their kind.
    /// </summary>
    // Metadata.xml XPath method reference: path="//class[@jni-name='org/jsoup/select/Evaluator']/method[@jni-name='matches' and count(parameter)=2 and parameter[1][@type='org.jsoup.nodes.Element'] and parameter[2][@type='org.jsoup.nodes.Element']]"
    [Register ("matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z", "GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler")]
    public virtual unsafe bool Matches (Org.Jsoup.Nodes.Element p0, Org.Jsoup.Nodes.Element p1)
    {
        // The method ID is taken from the Evaluator class and cached once. A JNI method ID from
        // the base class also serves calls on its Java subclasses.
        if (id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == IntPtr.Zero)
            id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNIEnv.GetMethodID (class_ref, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z");
        try {
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            // Always a virtual JNI call on Handle, with no non-virtual branch for managed
            // subclasses.
            return JNIEnv.CallBooleanMethod (Handle, id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_, __args);
        } finally {
            // Keeps both element wrappers alive until Java returns, so their handles stay valid
            // during the call.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
        }
    }
    }
}
