/*
 * Background image of the remote-control rows. The art is missing: it is a blank placeholder
 * bitmap. System.Drawing.Image can't be subclassed outside System.Drawing, so creating an
 * ImagenDaControlBase hands back that bitmap through a ProxyAttribute.
 */
using System;
using System.Runtime.Remoting.Proxies;

namespace DraneVio
{
    [ImmagineVuota]
    public class ImagenDaControlBase : ContextBoundObject
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    internal class ImmagineVuotaAttribute : ProxyAttribute
    {
        public override MarshalByRefObject CreateInstance(Type serverType) => new System.Drawing.Bitmap(100, 100);
    }
}
