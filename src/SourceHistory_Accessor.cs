/*
 * Lets test code get and set the properties of Kernel.SourceHistory, which are not otherwise
 * reachable, by invoking their accessor methods through reflection. An instance is built only by
 * wrapping an existing SourceHistory through AttachShadow or the PrivateObject constructor; there
 * is no parameterless constructor. Every property packs the accessor name, its parameter types and
 * its arguments into arrays and passes them to the wrapped PrivateObject. The result is then cast
 * to the property's declared type.
 */
namespace Kernel
{
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.TestTools.UnitTesting;

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [SuppressMessage("Microsoft.Usage", "CA2209:AssembliesShouldDeclareMinimumSecurity")]
    [ShadowingAttribute("Kernel.SourceHistory")]
    public class SourceHistory_Accessor : BaseShadow {
        
        protected static PrivateType m_privateType;

        static SourceHistory_Accessor() {
            // Resolved once, before first use; if the Kernel assembly cannot be found, all later
            // access throws a type initialization error.
            m_privateType = new PrivateType("Kernel, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Kernel.SourceHistory");
        }

        public SourceHistory_Accessor(PrivateObject a) : 
                base(a) {
        }

        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }

        public static SourceHistory_Accessor AttachShadow(object a) {
            return new SourceHistory_Accessor(new PrivateObject(a, m_privateType));
        }


        [ShadowingAttribute("SourceHistoryId")]
        public Guid SourceHistoryId {
            [ShadowingAttribute("get_SourceHistoryId@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // The unboxing cast throws if the invoke returns null, so the getter must yield a
                // Guid.
                return ((Guid)(m_privateObject.Invoke("get_SourceHistoryId", v, v1)));
            }
            [ShadowingAttribute("set_SourceHistoryId@1")]
            set {
                // The single-entry type array selects the setter taking one Guid; the value is
                // boxed into the argument array.
                Type[] v = new Type[] { typeof(Guid) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_SourceHistoryId", v, v1);
            }
        }


        [ShadowingAttribute("ServiceId")]
        public int ServiceId {
            [ShadowingAttribute("get_ServiceId@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // Casts the boxed result to int; any other returned type throws an invalid cast.
                return ((int)(m_privateObject.Invoke("get_ServiceId", v, v1)));
            }
            [ShadowingAttribute("set_ServiceId@1")]
            set {
                Type[] v = new Type[] { typeof(int) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_ServiceId", v, v1);
            }
        }


        [ShadowingAttribute("CurrentServiceState")]
        public ServiceState CurrentServiceState {
            [ShadowingAttribute("get_CurrentServiceState@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // The getter's boxed enum is unboxed to ServiceState; unnamed integer values pass
                // through unchanged.
                return ((ServiceState)(m_privateObject.Invoke("get_CurrentServiceState", v, v1)));
            }
            [ShadowingAttribute("set_CurrentServiceState@1")]
            set {
                Type[] v = new Type[] { typeof(ServiceState) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_CurrentServiceState", v, v1);
            }
        }


        [ShadowingAttribute("CheckDate")]
        public DateTime CheckDate {
            [ShadowingAttribute("get_CheckDate@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // DateTime is a value type, so a null return would fail this cast.
                return ((DateTime)(m_privateObject.Invoke("get_CheckDate", v, v1)));
            }
            [ShadowingAttribute("set_CheckDate@1")]
            set {
                Type[] v = new Type[] { typeof(DateTime) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_CheckDate", v, v1);
            }
        }


        [ShadowingAttribute("Exception")]
        public Exception Exception {
            [ShadowingAttribute("get_Exception@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // Exception is a reference type, so a null return comes back as null instead of
                // throwing.
                return ((Exception)(m_privateObject.Invoke("get_Exception", v, v1)));
            }
            [ShadowingAttribute("set_Exception@1")]
            set {
                Type[] v = new Type[] { typeof(Exception) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_Exception", v, v1);
            }
        }


        [ShadowingAttribute("Source")]
        public Source Source {
            [ShadowingAttribute("get_Source@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // Returns the same Source object the wrapped instance holds, not a copy.
                return ((Source)(m_privateObject.Invoke("get_Source", v, v1)));
            }
            [ShadowingAttribute("set_Source@1")]
            set {
                Type[] v = new Type[] { typeof(Source) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_Source", v, v1);
            }
        }
    }
}
