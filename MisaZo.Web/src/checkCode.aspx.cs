/*
 * Serves a verification image: Page_Load first generates a five-digit random code and stores it in
 * session under "operatorcode", then draws that code onto a small bitmap and writes it to the
 * response as a GIF. OnInit calls InitializeComponent, which attaches Page_Load to the Load event.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using System.Drawing.Drawing2D;

/// <summary>
///checkCode 的摘要说明
/// </summary>
public class checkCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string checkCode = this.GenerateCheckCode();
        this.CreateCheckCodeImage(checkCode);
    }

    #region 代码__Web 窗体设计器生成的代码。
    override protected void OnInit(EventArgs e)
    {
        //
        // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
        //
        InitializeComponent();
        base.OnInit(e);
    }

    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion



    private string GenerateCheckCode()
    {
        int number;
        char code;
        string checkCode = String.Empty;
        byte[] buffer = new byte[4];

        using (System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create())
        {
            for (int i = 0; i < 5; i++)
            {
                random.GetBytes(buffer);
                // Masking with int.MaxValue clears the sign bit so the modulo is never negative;
                // for example, bytes reading as -7 become 2147483641, giving the digit 1.
                number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                code = (char)('0' + number % 10);
                checkCode += code.ToString();
            }
        }
        // The code is stored in session before the image is drawn, so the value checked later is
        // the one shown.
        Session["operatorcode"] = checkCode;
        return checkCode;
    }

    private void CreateCheckCodeImage(string checkCode)
    {
        // An empty or whitespace code produces no image and leaves the response untouched.
        if (checkCode == null || checkCode.Trim() == String.Empty)
            return;

        // Width scales with code length: five digits give 72.5, rounded up to 73 pixels, by 22
        // high.
        System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling((checkCode.Length * 14.5)), 22);
        Graphics g = Graphics.FromImage(image);

        try
        {
            //生成随机生成器
            Random random = new Random();

            //清空图片背景色
            g.Clear(Color.White);

            Font m_Font;
            m_Font = new Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic)); ;

            //采用线性渐变背景
            LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Tomato, Color.Tomato, 1f, true);
            // Both gradient colours are Tomato, so the text is drawn in one solid colour.
            g.DrawString(checkCode, m_Font, b, 2, 2);
            // The border is drawn one pixel in so the right and bottom edges stay inside the
            // bitmap.
            g.DrawRectangle(new Pen(Color.LightBlue), 0, 0, image.Width - 1, image.Height - 1);

            //保存图片流
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);

            // Clearing content removes any page output so only the GIF bytes are sent.
            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(stream.ToArray());
        }
        finally
        {
            // Runs even if drawing or saving throws, releasing the graphics and the bitmap.
            g.Dispose();
            image.Dispose();
        }
    }
}
