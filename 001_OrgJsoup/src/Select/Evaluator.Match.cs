/*
 * The managed class Match stands for the Java class Evaluator$Matches, as its Register attribute
 * and class_ref show. Because the names differ, Java-side lookups must use the Java name. Its
 * constructor takes a java.util.regex.Pattern wrapper and passes that pattern to the Java
 * constructor. Matches hands two elements to the Java matches method and returns its boolean, and
 * a handler delegate routes Java calls back to the managed Matches of a subclass. The class
 * reference, constructor ID, method ID and delegate are cached in statics.
 */
using Android.Runtime;
using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator {
        [Register ("org/jsoup/select/Evaluator$Matches", DoNotGenerateAcw=true)]
        public new partial class Match : Evaluator, IEvalutorInterface
        {
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("org/jsoup/select/Evaluator$Matches", ref java_class_handle);
                }
            }
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }
            protected override Type ThresholdType {
                get {
                    return typeof (Match);
                }
            }
            protected Match (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

    private static Delegate cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    /// <summary>
    /// Constructor ID for the one-Pattern signature. It is separate from the other classes' IDs
    /// because each nested class declares its own.
    /// </summary>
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
        // None of the wrappers take over the JNI references, since they belong to the Java caller.
        Match __this = global::Java.Lang.Object.GetObject<Match> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p1 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
        bool __ret = __this.Matches (p0, p1);
        return __ret;
    }

    // Metadata.xml XPath method reference: path="//class[@jni-name='org/jsoup/select/Evaluator$Matches']/method[@jni-name='matches' and count(parameter)=2 and parameter[1][@type='org.jsoup.nodes.Element'] and parameter[2][@type='org.jsoup.nodes.Element']]"
    [Register ("matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z", "GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler")]
    public virtual unsafe bool Matches (Org.Jsoup.Nodes.Element p0, Org.Jsoup.Nodes.Element p1)
    {
        if (id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == IntPtr.Zero)
            id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNIEnv.GetMethodID (class_ref, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z");
        try {
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            bool __ret;
            // For an exact Match instance the Java call is virtual. For a managed subclass it is
            // non-virtual on Evaluator$Matches, so the Java implementation runs rather than the
            // managed override again.
            if (GetType () == ThresholdType)
                __ret = JNIEnv.CallBooleanMethod (Handle, id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_, __args);
            else
                __ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z"), __args);
            return __ret;
        } finally {
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
        }
    }
	
        // Metadata.xml XPath constructor reference: path="//class[@jni-name='org/jsoup/select/Evaluator$Matches']/constructor[@name='Evaluator.Match' and count(parameter)=1 and parameter[1][@type='java.util.regex.Pattern']]"
        [Register (".ctor", "(Ljava/util/regex/Pattern;)V", "")]
        public unsafe Match (Java.Util.Regex.Pattern p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns at once if a Java peer is already attached; in that case the pattern is not
            // passed anywhere.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // One argument slot holds the pattern's handle. The same array serves both the
                // subclass path and the exact-type path.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // For a managed subclass, the Java type comes from GetType() and the constructor
                // is chosen by its signature text.
                if (GetType () != typeof (Match)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/regex/Pattern;)V", __args),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/regex/Pattern;)V", __args);
                    return;
                }
                // For the exact type, the constructor ID is looked up once and then reused for
                // every later Match.
                if (id_ctor_Ljava_util_regex_Pattern_ == IntPtr.Zero)
                    id_ctor_Ljava_util_regex_Pattern_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/regex/Pattern;)V");
                // The new Java object's local reference passes to this wrapper.
                // FinishCreateInstance then runs the Pattern constructor with the same arguments.
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_regex_Pattern_, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_regex_Pattern_, __args);
            } finally {
                // Keeps the Pattern wrapper alive until both creation calls have finished,
                // including when one of them throws.
                GC.KeepAlive (p0);
            }
        }

        }
    }
}
