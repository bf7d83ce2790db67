/*
 * Gives managed code the Java class Evaluator$IsOnlyOfType: a no-argument constructor that makes
 * the Java object, and Matches, which hands two elements to the Java matches method and returns
 * the result. Calls run in both directions: managed to Java through JNIEnv in Matches, and Java to
 * managed through the handler delegate, which reaches the managed Matches of a subclass. The
 * lookups each path needs are done once and kept in static fields shared by every instance.
 */
using Android.Runtime;
using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator {
        [Register ("org/jsoup/select/Evaluator$IsOnlyOfType", DoNotGenerateAcw=true)]
        public new partial class IsOnlyOfType : Evaluator, IEvalutorInterface
        {
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    // The first call looks the class up and fills java_class_handle. Later calls
                    // return the cached reference without a new lookup.
                    return JNIEnv.FindClass ("org/jsoup/select/Evaluator$IsOnlyOfType", ref java_class_handle);
                }
            }
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }
            /// <summary>
            /// Matches compares this with GetType(). A match means the instance is exactly
            /// IsOnlyOfType and not a managed subclass.
            /// </summary>
            protected override Type ThresholdType {
                get {
                    return typeof (IsOnlyOfType);
                }
            }
            protected IsOnlyOfType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

    private static Delegate cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    private static IntPtr id_ctor;
    private static IntPtr id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    /// <summary>
    /// Created lazily and then kept, so every Java callback reuses the same delegate.
    /// </summary>
    static Delegate GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler ()
    {
        if (cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == null)
            cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_);
        return cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    }

    static bool n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    {
        // The three raw handles are turned into wrapper objects without taking ownership of the
        // references, which belong to the calling Java frame.
        IsOnlyOfType __this = global::Java.Lang.Object.GetObject<IsOnlyOfType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p1 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
        bool __ret = __this.Matches (p0, p1);
        return __ret;
    }

    // Metadata.xml XPath method reference: path="//class[@jni-name='org/jsoup/select/Evaluator$IsOnlyOfType']/method[@jni-name='matches' and count(parameter)=2 and parameter[1][@type='org.jsoup.nodes.Element'] and parameter[2][@type='org.jsoup.nodes.Element']]"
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
            // Managed subclasses use a non-virtual call. Calling the base Matches from an override
            // then runs the Java code instead of looping back through the handler.
            if (GetType () == ThresholdType)
                __ret = JNIEnv.CallBooleanMethod (Handle, id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_, __args);
            else
                __ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z"), __args);
            return __ret;
        } finally {
            // Prevents the wrappers from being collected, and their handles freed, before Java is
            // done with them.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
        }
    }
	
        // Metadata.xml XPath constructor reference: path="//class[@jni-name='org/jsoup/select/Evaluator$IsOnlyOfType']/constructor[@name='Evaluator.IsOnlyOfType' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe IsOnlyOfType () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle here means the Java peer already exists, so nothing more is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // On the subclass path, the Java class to instantiate is found from the managed
                // runtime type, using the same "()V" signature.
                if (GetType () != typeof (IsOnlyOfType)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // TransferLocalRef hands the new local reference to this wrapper, which from then
                // on takes ownership of it.
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        }
    }
}
