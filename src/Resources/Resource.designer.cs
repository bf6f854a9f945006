// Android's R for this app, kept by hand beside the files under Resources/ in aapt's id form 0x7fTTEEEE.
[assembly: global::Android.Runtime.ResourceDesigner ("Wallpaper.Resource")]

namespace Wallpaper
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int a02 = 0x7f020000;
            public const int a03 = 0x7f020001;
            public const int a04 = 0x7f020002;
            public const int a05 = 0x7f020003;
            public const int a06 = 0x7f020004;
            public const int a07 = 0x7f020005;
            public const int a08 = 0x7f020006;
            public const int a09 = 0x7f020007;
            public const int a10 = 0x7f020008;
            public const int a11 = 0x7f020009;
            public const int a12 = 0x7f02000a;
            public const int a13 = 0x7f02000b;
            public const int a14 = 0x7f02000c;
            public const int aknogenger = 0x7f02000d;
            public const int aknoprogen = 0x7f02000e;
            public const int blastandgenos = 0x7f02000f;
            public const int garou = 0x7f020010;
            public const int icon = 0x7f020011;
            public const int lastrunsaitama = 0x7f020012;
            public const int orochiblust = 0x7f020013;
            public const int pic1 = 0x7f020014;
            public const int prisonerofhell = 0x7f020015;
            public const int saitamardsite = 0x7f020016;
            public const int vdbsicon = 0x7f020017;
        }
        public partial class Layout
        {
            public const int activity_main = 0x7f030000;
            public const int CardView = 0x7f030001;
            public const int CardViewF2 = 0x7f030002;
            public const int Fragment1 = 0x7f030003;
            public const int Fragment2 = 0x7f030004;
            public const int layout_photoviewer = 0x7f030005;
        }
        public partial class Menu
        {
            public const int menu_drawer = 0x7f040000;
            public const int menu_share = 0x7f040001;
        }
        public partial class Id
        {
            public const int adView = 0x7f050000;
            public const int adViewF2 = 0x7f050001;
            public const int content_frame = 0x7f050002;
            public const int drawer_layout = 0x7f050003;
            public const int imageView = 0x7f050004;
            public const int imageViewF2 = 0x7f050005;
            public const int nav_item1 = 0x7f050006;
            public const int nav_item2 = 0x7f050007;
            public const int nav_view = 0x7f050008;
            public const int pager = 0x7f050009;
            public const int recyclerView = 0x7f05000a;
            public const int recyclerViewF2 = 0x7f05000b;
            public const int ShareTo = 0x7f05000c;
            public const int textCaption = 0x7f05000d;
            public const int textCaptionF2 = 0x7f05000e;
            public const int toolbar = 0x7f05000f;
            public const int WallpapTo = 0x7f050010;
        }
        public partial class String
        {
            public const int aknogenger = 0x7f060000;
            public const int aknoprogen = 0x7f060001;
            public const int ApplicationName = 0x7f060002;
            public const int banner_inter_unit_id = 0x7f060003;
            public const int blackclover = 0x7f060004;
            public const int bleach = 0x7f060005;
            public const int Carpeta = 0x7f060006;
            public const int compartirtext = 0x7f060007;
            public const int deathnote = 0x7f060008;
            public const int dragonballsuper = 0x7f060009;
            public const int fairytail = 0x7f06000a;
            public const int fullmetalalchemist = 0x7f06000b;
            public const int garou = 0x7f06000c;
            public const int genosandblast = 0x7f06000d;
            public const int hellsing = 0x7f06000e;
            public const int hunterxhunetr = 0x7f06000f;
            public const int infiernotr = 0x7f060010;
            public const int interstitial_ad_unit = 0x7f060011;
            public const int lastrunsaitama = 0x7f060012;
            public const int myheroacademia = 0x7f060013;
            public const int nanatsunotaizai = 0x7f060014;
            public const int naruto = 0x7f060015;
            public const int onepiece = 0x7f060016;
            public const int onepunchman = 0x7f060017;
            public const int orochiblast = 0x7f060018;
            public const int saitamardsite = 0x7f060019;
            public const int shingekinokyojin = 0x7f06001a;
            public const int singlesaitama = 0x7f06001b;
            public const int titleShared = 0x7f06001c;
            public const int TitleVentana = 0x7f06001d;
            public const int titleWallpaper = 0x7f06001e;
            public const int drawer_open = 0x7f06004b;
            public const int drawer_close = 0x7f06004c;
        }
        public partial class Style
        {
            public const int Theme_DesignDemo = 0x7f070000;
        }
        public partial class Xml
        {
            public const int file_paths = 0x7f080000;
        }
    }
}
