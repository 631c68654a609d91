/*
 * Exposes the non-public members of Kernel.Analyst to test code through reflection. An
 * Analyst_Accessor wraps a PrivateObject around an existing Analyst, usually obtained through
 * AttachShadow. Each member packs a method or field name, an array of parameter types and an array
 * of arguments and hands them to that PrivateObject. The shadowed type is resolved once, by
 * assembly and type name, and shared by every instance.
 */
namespace Kernel
{
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.TestTools.UnitTesting;

    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    [SuppressMessage("Microsoft.Usage", "CA2209:AssembliesShouldDeclareMinimumSecurity")]
    [ShadowingAttribute("Kernel.Analyst")]
    public class Analyst_Accessor : BaseShadow {
        
        protected static PrivateType m_privateType;

        static Analyst_Accessor() {
            // If the assembly cannot be loaded under this exact name, this throws, and every later
            // use of the class then fails with a type initialization error.
            m_privateType = new PrivateType("Kernel, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Kernel.Analyst");
        }

        public Analyst_Accessor(PrivateObject a) : 
                base(a) {
        }

        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }

        public static Analyst_Accessor AttachShadow(object a) {
            // Member lookups search the type in m_privateType, not the runtime type of a.
            return new Analyst_Accessor(new PrivateObject(a, m_privateType));
        }


        [ShadowingAttribute("AddSource@1")]
        public void AddSource(Source source) {
            // The type array selects the overload taking exactly one Source, so a null source
            // still resolves to it.
            Type[] v = new Type[] { typeof(Source) };
            object[] v1 = new object[] { source };
            m_privateObject.Invoke("AddSource", v, v1);
        }


        [ShadowingAttribute("GetReport@0")]
        public Dictionary<Source, SourceHistory> GetReport() {
            Type[] v = new Type[0];
            object[] v1 = new object[0];
            // A null result passes through the cast as null.
            return ((Dictionary<Source, SourceHistory>)(m_privateObject.Invoke("GetReport", v, v1)));
        }


        [ShadowingAttribute("Poke@1")]
        public Exception Poke(string serviceAddress) {
            Type[] v = new Type[] { typeof(string) };
            object[] v1 = new object[] { serviceAddress };
            return ((Exception)(m_privateObject.Invoke("Poke", v, v1)));
        }


        [ShadowingAttribute("WriteToRepository@0")]
        public void WriteToRepository() {
            Type[] v = new Type[0];
            object[] v1 = new object[0];
            m_privateObject.Invoke("WriteToRepository", v, v1);
        }


        [ShadowingAttribute("Sources")]
        public List<Source> Sources {
            get {
                // The field is read directly, so the caller gets the Analyst's own list, and
                // adding to it changes the Analyst under test.
                object v1 = m_privateObject.GetField("Sources");
                Type v = typeof(List<Source>);
                if (v.IsSubclassOf(typeof(BaseShadow))) {
                    System.Reflection.MethodInfo m = v.GetMethod("AttachShadow");
                    object[] v2 = new object[] { v1 };
                    v1 = m.Invoke(null, v2);
                }
                return ((List<Source>)(v1));
            }
            set {
                m_privateObject.SetField("Sources", value);
            }
        }
    }
}
