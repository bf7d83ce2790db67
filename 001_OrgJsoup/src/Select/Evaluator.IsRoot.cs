/*
 * Binds the Java class Evaluator$IsRoot for managed use. Constructing an IsRoot creates its Java
 * object first, and Matches needs that handle because it invokes Java's matches on it with the two
 * elements and returns the boolean. Java reaches managed code the other way, through a handler
 * delegate that calls Matches, which lets a managed subclass override the test. Lookups of the
 * class, the constructor and the method are cached in statics on first use.
 */
using Android.Runtime;
using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator {
        [Register ("org/jsoup/select/Evaluator$IsRoot", DoNotGenerateAcw=true)]
        public new partial class IsRoot : Evaluator, IEvalutorInterface
        {
            /// <summary>
            /// Hides the base class's field so that IsRoot keeps its own cached class reference.
            /// </summary>
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("org/jsoup/select/Evaluator$IsRoot", ref java_class_handle);
                }
            }
        
            /// <summary>
            /// The Java class used for the non-virtual call in Matches when the instance is a
            /// managed subclass.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }
        
            protected override Type ThresholdType {
                get {
                    return typeof (IsRoot);
                }
            }
        
            protected IsRoot (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

    private static Delegate cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    /// <summary>
    /// Stays zero until the first plain construction of IsRoot; construction of a subclass never
    /// fills it.
    /// </summary>
    private static IntPtr id_ctor;
    private static IntPtr id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    static Delegate GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler ()
    {
        // The cast fixes the native signature: the JNI environment, this and the two elements go
        // in, and a boolean comes out.
        if (cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == null)
            cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_);
        return cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    }

    static bool n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    {
        IsRoot __this = global::Java.Lang.Object.GetObject<IsRoot> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p1 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
        // Calls the virtual managed Matches, so a subclass override is what Java ends up running.
        bool __ret = __this.Matches (p0, p1);
        return __ret;
    }

    // Metadata.xml XPath method reference: path="//class[@jni-name='org/jsoup/select/Evaluator$IsRoot']/method[@jni-name='matches' and count(parameter)=2 and parameter[1][@type='org.jsoup.nodes.Element'] and parameter[2][@type='org.jsoup.nodes.Element']]"
    [Register ("matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z", "GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler")]
    public virtual unsafe bool Matches (Org.Jsoup.Nodes.Element p0, Org.Jsoup.Nodes.Element p1)
    {
        if (id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == IntPtr.Zero)
            id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNIEnv.GetMethodID (class_ref, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z");
        try {
            // The argument array lives on the stack and needs no freeing. It is valid only during
            // this call.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            bool __ret;
            // GetType() equals ThresholdType only for an exact IsRoot. Any managed subclass takes
            // the non-virtual branch, which looks its method ID up again on each call.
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
	
        // Metadata.xml XPath constructor reference: path="//class[@jni-name='org/jsoup/select/Evaluator$IsRoot']/constructor[@name='Evaluator.IsRoot' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe IsRoot () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call passed IntPtr.Zero, so a non-zero handle here means a Java peer was
            // already attached and must not be replaced.
            if (Handle != IntPtr.Zero)
                return;

            try {
                if (GetType () != typeof (IsRoot)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // Allocation and the constructor call are separate steps. The handle is set in
                // between, so the wrapper owns the object before its constructor runs.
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
