/// <summary>
/// Pairs a string ID with a byte array of thumbnail image data. The constructor sets both through
/// the properties, which store the array reference as given.
/// </summary>
public class Thumbnail 
{
    string id;
    byte[] thumbnail_data;
    public Thumbnail(string id, byte[] data)
    {
        this.ID = id;
        this.Data = data;
               
    }

    public string ID
    {
        get { return id; }
        set { id = value; }
    }

        /// <summary>
        /// thumbnail图像
        /// </summary>
    public byte[] Data
    {
        get { return thumbnail_data; }
        set { thumbnail_data = value; }
    }

}
