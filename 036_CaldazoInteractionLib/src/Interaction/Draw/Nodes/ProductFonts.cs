/*
 * Holds two shared Tahoma fonts in pixel units: 13 px for labels and 10 px for product extra info.
 * They are single static instances used by several nodes, so disposing one would affect every
 * user.
 */
#region

using System.Drawing;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class ProductFonts
    {
        public static readonly Font LABEL = new Font( "Tahoma" , 13f , FontStyle.Regular , GraphicsUnit.Pixel );
        public static readonly Font PRODUCT_EXTRA = new Font( "Tahoma" , 10f , FontStyle.Regular , GraphicsUnit.Pixel );
    }
}
