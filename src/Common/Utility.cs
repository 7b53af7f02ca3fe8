/*
 * Small shared helpers: a file's MD5 as hex, the program's named logger, a rounded rectangle path
 * for drawing, and digit spacing for caller ids.
 */
using log4net;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace VelvoNix.Common
{
    public class Utility
    {
        public static string MD5FromFile(string filePath)
        {
            StringBuilder hex = new StringBuilder();
            using (System.IO.FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] hash = md5.ComputeHash(file);

                for (int i = 0; i < hash.Length; i++)
                {
                    // Each hash byte becomes two lowercase hex digits, so the result is always 32
                    // characters; FirmwareUpdater uppercases both sides before comparing.
                    hex.Append(hash[i].ToString("x2"));
                }
            }
        return hex.ToString();
        }

        public static ILog GetLogger()
        {
            // log4net returns the same logger for the same name, so every caller writes to the one
            // logger named Logger.
            return LogManager.GetLogger("Logger");
        }

        public static System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // Each corner arc is drawn inside a square this many pixels wide, so the value passed
            // as radius acts as the arc's diameter.
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // 左上角  
            path.AddArc(arcRect, 180, 90);

            // 右上角  
            arcRect.X = rect.Right - diameter - 4;
            path.AddArc(arcRect, 270, 90);

            // 右下角  
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角  
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            // Arcs added to one figure are joined by straight lines; closing the figure adds the
            // last edge back to the first arc.
            path.CloseFigure();
            return path;
        }

        public static string TranslateCallFromID(string sourceCallFromID)
        {
            var builder = new StringBuilder();
            foreach (var ch in sourceCallFromID.ToCharArray())
            {
                if (ch >= '0' && ch <= '9')
                {
                    // Each digit gets a space in front while other characters pass through: 555
                    // gives " 5 5 5" and ab1 gives "ab 1".
                    builder.Append(" " + ch);
                }
                else
                {
                    builder.Append(ch);
                }
            }

            return builder.ToString();
        }
    }
}
