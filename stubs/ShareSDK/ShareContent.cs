// Stand-in for ShareSDK's ShareContent: what is shared (type, image, title).
namespace cn.sharesdk.unity3d
{
    public class ShareContent
    {
        /// <summary>
        /// Only logged through ToString here; the real ShareSDK shares them natively.
        /// </summary>
        private int shareType;
        private string imagePath;
        private string title;

        public void SetShareType(int type)
        {
            shareType = type;
        }

        public void SetImagePath(string path)
        {
            imagePath = path;
        }

        public void SetTitle(string text)
        {
            title = text;
        }

        public override string ToString()
        {
            return (ContentType)shareType + " " + title + " " + imagePath;
        }
    }
}
