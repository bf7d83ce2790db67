/*
 * Lets managed code build and query the Java class Evaluator$MatchesOwn. The constructor forwards
 * a java.util.regex.Pattern to the Java constructor; after that, Matches passes two elements to
 * the Java matches method and returns its boolean. The handler delegate covers the reverse
 * direction, turning a Java call into a call on the managed Matches so a subclass can override it.
 * Each lookup result is cached in a static field the first time it is needed and is shared by all
 * instances.
 */
using Android.Runtime;
using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator {
        [Register ("org/jsoup/select/Evaluator$MatchesOwn", DoNotGenerateAcw=true)]
        public new partial class MatchesOwn : Evaluator, IEvalutorInterface
        {
            /// <summary>
            /// This class's own cache for Evaluator$MatchesOwn; new hides the field of the same
            /// name in Evaluator.
            /// </summary>
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("org/jsoup/select/Evaluator$MatchesOwn", ref java_class_handle);
                }
            }
            /// <summary>
            /// Together with ThresholdType, this decides in Matches whether a call may be virtual
            /// or must go straight to this Java class.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }
            protected override Type ThresholdType {
                get {
                    return typeof (MatchesOwn);
                }
            }
            protected MatchesOwn (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

    /// <summary>
    /// Built on the first request and then reused. It wraps n_Matches for calls that arrive from
    /// Java.
    /// </summary>
    private static Delegate cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    private static IntPtr id_ctor_Ljava_util_regex_Pattern_;
    private static IntPtr id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    static Delegate GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler ()
    {
        if (cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == null)
            cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_);
        return cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    }

    static bool n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    {
        // Wrappers are fetched without taking ownership, since the references belong to the Java
        // call that arrived here.
        MatchesOwn __this = global::Java.Lang.Object.GetObject<MatchesOwn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p1 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
        bool __ret = __this.Matches (p0, p1);
        return __ret;
    }

    // Metadata.xml XPath method reference: path="//class[@jni-name='org/jsoup/select/Evaluator$MatchesOwn']/method[@jni-name='matches' and count(parameter)=2 and parameter[1][@type='org.jsoup.nodes.Element'] and parameter[2][@type='org.jsoup.nodes.Element']]"
    [Register ("matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z", "GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler")]
    public virtual unsafe bool Matches (Org.Jsoup.Nodes.Element p0, Org.Jsoup.Nodes.Element p1)
    {
        // Looked up against class_ref only once; a value of zero marks it as not yet found.
        if (id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == IntPtr.Zero)
            id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNIEnv.GetMethodID (class_ref, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z");
        try {
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            bool __ret;
            // Subclasses use a non-virtual call. Otherwise Java would route the call back through
            // the handler to the managed override, and an override that calls the base would
            // recurse.
            if (GetType () == ThresholdType)
                __ret = JNIEnv.CallBooleanMethod (Handle, id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_, __args);
            else
                __ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z"), __args);
            return __ret;
        } finally {
            // Keeps both elements reachable until the Java call has completed.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
        }
    }
	
        // Metadata.xml XPath constructor reference: path="//class[@jni-name='org/jsoup/select/Evaluator$MatchesOwn']/constructor[@name='Evaluator.MatchesOwn' and count(parameter)=1 and parameter[1][@type='java.util.regex.Pattern']]"
        [Register (".ctor", "(Ljava/util/regex/Pattern;)V", "")]
        public unsafe MatchesOwn (Java.Util.Regex.Pattern p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a Java peer exists, and the pattern is not used.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // A managed subclass needs a Java object of its own type, chosen from GetType(),
                // and not a plain MatchesOwn.
                if (GetType () != typeof (MatchesOwn)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/regex/Pattern;)V", __args),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/regex/Pattern;)V", __args);
                    return;
                }
                if (id_ctor_Ljava_util_regex_Pattern_ == IntPtr.Zero)
                    id_ctor_Ljava_util_regex_Pattern_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/regex/Pattern;)V");
                // Allocates first and stores the handle; FinishCreateInstance then runs the
                // Pattern constructor on it with the same argument slot.
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_regex_Pattern_, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_regex_Pattern_, __args);
            } finally {
                // Holds the pattern wrapper alive through both JNI calls, whether they succeed or
                // throw.
                GC.KeepAlive (p0);
            }
        }

        }
    }
}
