/*
 * Lets test code read the named values of the Kernel.ServiceState enum, and its underlying
 * integer, through reflection. The enum is looked up by name once, in the static constructor. An
 * instance wraps either an existing value passed to AttachShadow or a fresh default value from the
 * parameterless constructor. The static properties fetch each named member as a static field.
 */
namespace Kernel
{
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.TestTools.UnitTesting;

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [SuppressMessage("Microsoft.Usage", "CA2209:AssembliesShouldDeclareMinimumSecurity")]
    [ShadowingAttribute("Kernel.ServiceState")]
    public class ServiceState_Accessor : BaseShadow {
        
        protected static PrivateType m_privateType;

        static ServiceState_Accessor() {
            m_privateType = new PrivateType("Kernel, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Kernel.ServiceState");
        }

        public ServiceState_Accessor(PrivateObject a) : 
                base(a) {
        }

        public ServiceState_Accessor() : 
                base(new PrivateObject(m_privateType.ReferencedType)) {
        }

        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }

        public static ServiceState_Accessor AttachShadow(object a) {
            return new ServiceState_Accessor(new PrivateObject(a, m_privateType));
        }


        /// <summary>
        /// value__ is the runtime's name for the field that holds an enum's integer. Setting it
        /// changes only the boxed copy held by the PrivateObject, not any variable the caller
        /// passed in.
        /// </summary>
        [ShadowingAttribute("value__")]
        public int value__ {
            get {
                return ((int)(m_privateObject.GetField("value__")));
            }
            set {
                m_privateObject.SetField("value__", value);
            }
        }


        [ShadowingAttribute("Live")]
        public static ServiceState Live {
            get {
                // Named enum members are static literal fields, so each is read by name and
                // unboxed to ServiceState.
                return ((ServiceState)(m_privateType.GetStaticField("Live")));
            }
        }


        [ShadowingAttribute("Dead")]
        public static ServiceState Dead {
            get {
                return ((ServiceState)(m_privateType.GetStaticField("Dead")));
            }
        }


        [ShadowingAttribute("Zombie")]
        public static ServiceState Zombie {
            get {
                return ((ServiceState)(m_privateType.GetStaticField("Zombie")));
            }
        }
    }
}
