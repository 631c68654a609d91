/*
 * Provides reflective test access to the properties of Kernel.Source: an id, a service name and
 * type, an address and a list of histories. Each property builds the accessor's name, parameter
 * types and arguments as arrays and invokes it on the wrapped PrivateObject. The result is then
 * cast back to the declared type. Wrappers are made only from an existing Source, through
 * AttachShadow or the PrivateObject constructor. The shadowed type itself is looked up once, by
 * name, when the class is first used.
 */
namespace Kernel
{
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.TestTools.UnitTesting;

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [SuppressMessage("Microsoft.Usage", "CA2209:AssembliesShouldDeclareMinimumSecurity")]
    [ShadowingAttribute("Kernel.Source")]
    public class Source_Accessor : BaseShadow {
        
        protected static PrivateType m_privateType;

        static Source_Accessor() {
            // If the assembly named here does not load, this throws, and all later use of the
            // class fails with a type initialization error.
            m_privateType = new PrivateType("Kernel, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Kernel.Source");
        }

        public Source_Accessor(PrivateObject a) : 
                base(a) {
        }

        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }

        public static Source_Accessor AttachShadow(object a) {
            // Wraps a, not a copy of it, so setters change the caller's Source.
            return new Source_Accessor(new PrivateObject(a, m_privateType));
        }


        [ShadowingAttribute("SourceId")]
        public int SourceId {
            [ShadowingAttribute("get_SourceId@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // Unboxing to int throws if the getter returns null or a non-int.
                return ((int)(m_privateObject.Invoke("get_SourceId", v, v1)));
            }
            [ShadowingAttribute("set_SourceId@1")]
            set {
                Type[] v = new Type[] { typeof(int) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_SourceId", v, v1);
            }
        }


        [ShadowingAttribute("ServiceName")]
        public string ServiceName {
            [ShadowingAttribute("get_ServiceName@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // String results are cast directly, so null comes back as null.
                return ((string)(m_privateObject.Invoke("get_ServiceName", v, v1)));
            }
            [ShadowingAttribute("set_ServiceName@1")]
            set {
                Type[] v = new Type[] { typeof(string) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_ServiceName", v, v1);
            }
        }


        [ShadowingAttribute("ServiceType")]
        public ServiceType ServiceType {
            [ShadowingAttribute("get_ServiceType@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                return ((ServiceType)(m_privateObject.Invoke("get_ServiceType", v, v1)));
            }
            [ShadowingAttribute("set_ServiceType@1")]
            set {
                Type[] v = new Type[] { typeof(ServiceType) };
                // The type array holds the enum type, so the setter taking ServiceType is chosen.
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_ServiceType", v, v1);
            }
        }


        [ShadowingAttribute("Address")]
        public string Address {
            [ShadowingAttribute("get_Address@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                return ((string)(m_privateObject.Invoke("get_Address", v, v1)));
            }
            [ShadowingAttribute("set_Address@1")]
            set {
                Type[] v = new Type[] { typeof(string) };
                object[] v1 = new object[] { value };
                // The value goes through the set_Address method, so any checks in that setter
                // still run.
                m_privateObject.Invoke("set_Address", v, v1);
            }
        }


        /// <summary>
        /// Declared virtual, so a subclass of this accessor may replace how histories are read or
        /// written.
        /// </summary>
        [ShadowingAttribute("Histories")]
        public virtual List<SourceHistory> Histories {
            [ShadowingAttribute("get_Histories@0")]
            get {
                Type[] v = new Type[0];
                object[] v1 = new object[0];
                // Returns the Source's own list object; items added to it appear on the wrapped
                // Source.
                return ((List<SourceHistory>)(m_privateObject.Invoke("get_Histories", v, v1)));
            }
            [ShadowingAttribute("set_Histories@1")]
            set {
                // The parameter type is the generic list type, so the setter must accept exactly
                // List of SourceHistory.
                Type[] v = new Type[] { typeof(List<SourceHistory>) };
                object[] v1 = new object[] { value };
                m_privateObject.Invoke("set_Histories", v, v1);
            }
        }
    }
}
