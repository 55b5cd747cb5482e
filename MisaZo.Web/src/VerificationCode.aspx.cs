/*
 * Builds a random four-character code, keeps it in the session under "CheckCode" and returns it to
 * the client as a small JPEG. Page_Load calls CreateRandomCode first, so the session value is set
 * before CreateImage draws the same string.
 */
using System;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
namespace MisaZo.Web
{
    public class VerificationCode : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.CreateImage(this.CreateRandomCode(4));
        }


        /// <summary>
        /// 生成验证码
        /// </summary>
        /// <param name="codeCount">验证码位数</param>
        /// <returns>验证码</returns>
        private string CreateRandomCode(int codeCount)
        {
            string allChar = "2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,J,K,L,M,N,P,Q,R,S,T,U,W,X,Y,Z";
            string[] allCharArray = allChar.Split(',');
            string randomCode = "";
            int temp = -1;

            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < codeCount; i++)
                {
                    // Picks an index from 0 to 29 into the split array.
                    int t = NextRandom(rand, 30);
                    // If two neighbouring picks match, the partial code is dropped and a fresh
                    // code is built from scratch by a new call, so no character equals the one
                    // before it; non-adjacent repeats are allowed.
                    if (temp == t)
                    {
                        return CreateRandomCode(codeCount);
                    }
                    temp = t;
                    randomCode += allCharArray[t];
                }
            }
            // Written only after a full code is built; a restarted call writes its own value
            // first.
            Session["CheckCode"] = randomCode;
            return randomCode;
        }

        private static int NextRandom(RandomNumberGenerator rand, int maxValue)
        {
            byte[] buffer = new byte[4];
            rand.GetBytes(buffer);
            // Reads four random bytes as an unsigned integer and keeps the remainder; for example
            // 65 % 30 = 5 gives index 5, the character "7".
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxValue);
        }

        /// <summary>
        /// 创建验证码图片
        /// </summary>
        /// <param name="checkCode">验证码</param>
        private void CreateImage(string checkCode)
        {
            //验证码显示区域的宽度
            int iwidth = checkCode.Length * 13;
            // For four characters the image is 4 × 13 = 52 pixels wide and 20 high.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(iwidth, 20);
            Graphics graphic = Graphics.FromImage(image);
            Font font = new System.Drawing.Font("Arial", 11, (FontStyle.Bold));
            System.Drawing.Brush bush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            graphic.FillRectangle(new SolidBrush(System.Drawing.Color.AliceBlue), 0, 0, image.Width, image.Height);
            graphic.DrawString(checkCode, font, bush, 3, 3);

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            image.Save(ms, ImageFormat.Jpeg);
            // Clears any buffered page output so the response body holds only the JPEG bytes.
            Response.ClearContent();
            Response.ContentType = "image/Jpeg";
            Response.BinaryWrite(ms.ToArray());
            graphic.Dispose();
            image.Dispose();
        }
    }
}
