/*
 * Kinds of service a Source may be tagged with.
 */
namespace Kernel
{

    public enum ServiceType {
        XmlWebService,
        WcfService,
        None
    }
}
