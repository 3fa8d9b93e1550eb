/*
 * Static, writable layout values shared across screens: default screen size, margins, bar and form
 * widths, menu height and touch thresholds. Any assignment affects every reader.
 */
namespace CalraDor {
    public static class DisplayConfig {
        public static int DefaultScreenWidth    = 800;
        public static int DefaultScreenHeight   = 600;
        public static int UserScreenTopMargin   =  50;
        public static int UserScreenBottomMargin=  50;
        public static int UserSideBarWidth      =  48;
        public static int UserSideFormWidth     = 164;
        public static int UserMenuBarHeight     = 22;
        public static int Touch_move_threshold  =   1;
        public static int Touch_time_threshold  =  50;
    }
}
