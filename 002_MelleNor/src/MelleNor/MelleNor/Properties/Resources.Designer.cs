namespace MelleNor.Properties {
    using System.Drawing;

    internal class Resources {
        internal static Bitmap empty { get { return new Bitmap(16, 16); } }
        internal static Bitmap okht_k { get { return new Bitmap(16, 16); } }
        internal static Bitmap warning_k { get { return new Bitmap(16, 16); } }
        internal static Bitmap entryx_k { get { return new Bitmap(16, 16); } }
        internal static Bitmap stop { get { return new Bitmap(16, 16); } }
        internal static Bitmap weiter { get { return new Bitmap(16, 16); } }
        internal static Bitmap TALDENO_Logo_klein { get { return new Bitmap(16, 16); } }
        internal static Bitmap TALDENO_Logo_mini { get { return new Bitmap(16, 16); } }
    }
}
