/*
 * Gives test code reflective access to the Kernel.ServiceType enum: its named members and the
 * integer behind a wrapped value. The type is resolved by name in the static constructor.
 * Instances come from AttachShadow, which wraps an existing value, or from the parameterless
 * constructor, which wraps a new zero value.
 */
namespace Kernel
{
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.TestTools.UnitTesting;

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [SuppressMessage("Microsoft.Usage", "CA2209:AssembliesShouldDeclareMinimumSecurity")]
    [ShadowingAttribute("Kernel.ServiceType")]
    public class ServiceType_Accessor : BaseShadow {
        
        protected static PrivateType m_privateType;

        static ServiceType_Accessor() {
            // A failed load here makes every later use of this class throw a type initialization
            // error.
            m_privateType = new PrivateType("Kernel, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Kernel.ServiceType");
        }

        public ServiceType_Accessor(PrivateObject a) : 
                base(a) {
        }

        public ServiceType_Accessor() : 
                base(new PrivateObject(m_privateType.ReferencedType)) {
        }

        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }

        public static ServiceType_Accessor AttachShadow(object a) {
            // The value is boxed on the way in, so the accessor works on its own copy.
            return new ServiceType_Accessor(new PrivateObject(a, m_privateType));
        }


        [ShadowingAttribute("value__")]
        public int value__ {
            get {
                // Unboxing throws if the field read yields null or a different type.
                return ((int)(m_privateObject.GetField("value__")));
            }
            set {
                m_privateObject.SetField("value__", value);
            }
        }


        [ShadowingAttribute("XmlWebService")]
        public static ServiceType XmlWebService {
            get {
                return ((ServiceType)(m_privateType.GetStaticField("XmlWebService")));
            }
        }


        [ShadowingAttribute("WcfService")]
        public static ServiceType WcfService {
            get {
                return ((ServiceType)(m_privateType.GetStaticField("WcfService")));
            }
        }


        [ShadowingAttribute("None")]
        public static ServiceType None {
            get {
                // Each named member is fetched by its field name, so renaming a member in the enum
                // breaks this lookup at run time rather than at compile time.
                return ((ServiceType)(m_privateType.GetStaticField("None")));
            }
        }
    }
}
