namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string OV_PFDAT_15__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("{Ô¾¿Âó¼éÂÄÁÆÉïÃ¼ÃÄÂìÄÂ´Á½Ä¼¼éÀÄïÃÉÂ¼£Ç½Î½ÂÆÄ²Êéëé¬ÅïÄÎòó¼éÂÄÁÆÉïÃ¼ÃÄÂ£ÃÆÄÆÈ·ÁÀÆÂÂìÄÂ½À¹", 34899), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_16_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ·ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 1545), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_16__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ·ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 4215), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_17_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ½ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 56828), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_17__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ½ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 56709), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_18_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¸ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 37683), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_18__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¸ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 59479), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_19_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¹ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 19292), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_19__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¹ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 56983), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_20_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀºÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 14556), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_20__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀºÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 41380), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_21_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ»ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 48163), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_21__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ»ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 23772), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_22_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¼ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 49069), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_22__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¼ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 45843), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_23_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ½ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 7539), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_23__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ½ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 61583), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_24_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¾ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 40214), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_24__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¾ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 2206), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_25_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¿ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 192), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_25__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¿ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 47247), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_26_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¾ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈ½ÆÀÀ¾ÂïÀÌÅÆÅÈ", 53007), resourceCulture);
            }
        }
        
        public static string OV_PFDAT_26__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("üÂÆÆéðÂììÄÂäÂëÊÅÊÇÆÊ²²Áï¼ÆìÆÌïÎÄÆÀ¾ÀÇÆÀ¾ÂïÅÁÄïÃÄÆÈÂÌÐ", 41720), resourceCulture);
            }
        }
        
        public static string OV_PI_SS {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ö¿¾½ÜÀÊÈÊÍÈ¿¾É¼ÊÉÉÄÂóÆÂÀÆÊ¾ºÀ¿¾ÂÄÄÆÀ¸½", 59689), resourceCulture);
            }
        }
        
        public static string OV_PI_SS_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÇÓÇÆÔÐÂğÊ¹ºÁÔÇÅ¿ÐÅÅÀÀ·Á¾ÀÊ¿ÆÀÊÇÆÃÄÀÆÈÊ²´¸É", 47487), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Angle_to_Horizontal {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ñ÷ÕÕðàÙÏ÷ÑÕÄÌÈÐÈÄÌğºÄ½¼ÃĞÀÈÊ¾½Ä¾Èğ³À¼À¾Ä¸ÀÌ´À¿", 19365), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Angle_to_Horizontal_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ñ÷ÕÕğàÄÄÅÄÆÃğÄÁ·ÁÉËÁÑğÇ¼ÃğÄÖèïÔÀÍÀïï¼ÍïÒÀï»ÎÇÍÎïÑÇÈÆÃÇ³ÂÎÉïÄÆÀÀ¼ÄÀÌï»ÀÌÀ¾ÂÌÄï¶ÄÆÀ³ÉğÐÐÌÀïÄÆÀÀ¾Â", 58519), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Inside_Diameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("åÖ×ÙÕÓïÅÔÊÐÄÈºÈÈÄÌğ¾Ò¿ÀÓÈÊ¾½Ä¾Èğ³À¼À¾Ä¸ÀÌ´À¿", 20209), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Inside_Diameter_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("åÖ×ÙÕÓïÅÔÊ¶ÀÔÕÅÉËÁÉğ»ÅÄÆÄÊÅÈÔèïÔÀÍÀïï¼ÍïÒÀï»ÎÇÍÎïÑÇÈÆÃÇ³ÂÎÉïÄÆÀÀ¼ÄÀÌï»ÄÈÀğÐÐÌÀïÄÆÀÀ¾Â", 20890), resourceCulture);
            }
        }
        
        public static string OV_Pipe_inside_temp__buried_part {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ô¼ÀÆÀïÍÅÄÀğÃÅÅÄÆÄïÅÃÅÄÆÃïÅÄÄÀïÅÊÅÌÐÀÅÄïÅÂÄÌÃÍÌ", 4089), resourceCulture);
            }
        }
        
        public static string OV_Pipe_inside_temp__buried_part_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ô¼ÀÆÀïÍÅÄÀğÃÅÅÄÆÄïÅÃÅÄÆÃïÅÄÄÀïÅÊÅÌÐÀÅÄïÅÂÄÌÃÍÌğÉÇÆ", 44573), resourceCulture);
            }
        }
        
        public static string OV_Pipe_inside_temp__exposed_part {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ô¼ÀÆÀïÅÄÀğÃÅÅÄÆÄïÅÃÅÄÆÃïÅÄÄÀïÅÊÅÌÐÀÅÄïÅÂÄÌÃÍÌ", 1588), resourceCulture);
            }
        }
        
        public static string OV_Pipe_inside_temp__exposed_part_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ô¼ÀÆÀïÅÄÀğÃÅÅÄÆÄïÅÃÅÄÆÃïÅÄÄÀïÅÊÅÌÐÀÅÄïÅÂÄÌÃÍÌğÉÇÆ", 64662), resourceCulture);
            }
        }
        
        public static string OV_Pipe_inside_temperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ô¼ÀÆÀïÅÄÀğÃÅÅÄÆÄïÅÃÅÄÆÃïÅÄÄÀïÅÊÅÌÐÀÅÄïÅÂÄÌÃÍÌ", 6680), resourceCulture);
            }
        }
        
        public static string OV_Pipe_inside_temperature_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ô¼ÀÆÀïÅÄÀğÃÅÅÄÆÄïÅÃÅÄÆÃïÅÄÄÀïÅÊÅÌÐÀÅÄïÅÂÄÌÃÍÌğÉÇÆ", 25141), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Outside_Diameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Õ¼ºÌÍÒïÏÅÊËÇÏÛËïÊÌÔ¼µÈó¼ÀÓÈÊ¾½Ä¾Èğ³À¼À¾Ä¸ÀÌ´À¿", 1512), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Outside_Diameter_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Õ¼ºÌÍÒïÏÅÊËÇÏÛËïÊÌÔ¼µÈó¼ÈÂÍÎÁÀïÍÅÉËÁÉğ»ÅÄÆÄÊÅÈÔèïÔÀÍÀïï¼ÍïÒÀï»ÎÇÍÎïÑÇÈÆÃÇ³ÂÎÉïÄÆÀÀ¼ÄÀÌï»ÅÈÀğÐÐÌÀïÄÆÀÀ¾Â", 7029), resourceCulture);
            }
        }
        
        public static string OV_Pipe_outside_temp__buried_part {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ĩİĹĶďĖăĹĉēĒĕďĂăĹĒăċĖĹĹĄēĔďăĂĹĖćĔĒ", 358), resourceCulture);
            }
        }
        
        public static string OV_Pipe_outside_temp__buried_part_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ñ÷ÈÔÅ¶ÀïÍÅÄÀğÃÅÉËÁÉğºÃÅÉËÁÉğ¶ÀÔÕÅÉËÁÉğÆÅÈÀÌğÐÀÅÄïÅÂÄÌÃÍÌğÉÇÆ", 47130), resourceCulture);
            }
        }
        
        public static string OV_Pipe_outside_temp__exposed_part {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ùÛÒ×ÜďÝÊÓÕÔÉÄóÛÒÓÕÆďÔÏÊÕÕĵóÙÒÉÎďÊ×ÊÓåďÚÉÓÄÅÈÍĸƹÕÛÓÊÙïÛÒÓÊÙ", 4186), resourceCulture);
            }
        }
        
        public static string OV_Pipe_outside_temp__exposed_part_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ûß÷ÁÈÆĸ¹Ê·ßÛÚºÚ×åÄÚÎÖÓùÎÆĺºÚ×÷Ğ×ÁÓÐĹù×ßÛÚÐÔÚÁÄÃÇÍÄµÂ¹ĵ", 6767), resourceCulture);
            }
        }
        
        public static string OV_Pipe_outside_temperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÛÒ×ÜïÎÊÓÕÔÉÄïÓÔ×ïÂÕÏÊÕ", 49515), resourceCulture);
            }
        }
        
        public static string OV_Pipe_outside_temperature_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ñ÷ÈÔÅ¶ÀïÍÅÄÀğÃÅÉËÁÉğºÃÅÉËÁÉğ¶ÀÔÕÅÉËÁÉğÆÅÈÀÌğÐÀÅÄïÅÂÄÌÃÍÌğÉÇÆ", 32718), resourceCulture);
            }
        }
        
        public static string OV_Pipe_wall_conductivity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÛÒ×ÜïÎÊÓÕÔÉÄïÆÛÚÕÙÅÔÓÛÕÐÈ¿Ï", 56239), resourceCulture);
            }
        }
        
        public static string OV_Pipe_wall_conductivity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ñ÷ÈÔÅ¶ÀïÍÅÄÀğÃÅÉËÁÉğºÃÅÉËÁÉğ¶ÀÔÕÅÉËÁÉğÆÅÈÀÌğÐÀÅÄïÅÂÄÌÃÍÌğÉÇÆ", 32911), resourceCulture);
            }
        }
        
        public static string OV_Pipe_wall_heat_xfer_coefficient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÛÒ×ÜæØÚÉÅÔÏÌÏÞïÆÛÚÕƺÔÕĿÈÔË×ÅÊÑÎÑÂÈÇÆÀÀ¾ÂïÅÂÅºÔÄÀÊÇÊÉÔ¸ÀÊÄÔÖÉÓÔ²ÕÑÓÍÌÎÀÄÈÓ¾ÄìËÛÆÓÔÏ·Ç¹ÅÄ¼ÔÇ¾", 58119), resourceCulture);
            }
        }
        
        public static string OV_Pipe_wall_heat_xfer_coefficient_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("æ÷ÙßÜûÝÛÔÈÓÒÇÒáêÑÖÙÓÎÇ¶ÔÓÎÃÉÄÙÚÌèòÙÚÜëèïú¶ÇÊÅÙÓÖÚÄæÑÓÙêÊÚÎËÄÚÔêÎÆÍÄèòñÑÔÔÈÄÖÌÛÓèÛÒÓÎÈ¿Ï¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 24740), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Wall_Roughness {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÅÉÒÝÍÓïÏÑÎÍçÈÜÔÄÀóÈÈÄÌğ¾Ò¿ÀÓÈÊ¾½Ä¾Èğ³À¼À¾Ä¸ÀÌ´À¿", 33354), resourceCulture);
            }
        }
        
        public static string OV_Pipe_Wall_Roughness_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÅÉÒÝÍÓïÏÑÎÍçÈÜÔÄÀóÈÈÄÌğ¾Ò¿ÀÓÈÊ¾½Ä¾Èğ³À¼À¾Ä¸ÀÌ´À¿ğÉÇÆ", 33229), resourceCulture);
            }
        }
        
        public static string OV_Pipe_wall_thickness {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÛÒ×ÜïÎÊÓÕÔÉÄïÚÔÝÊÊÍÛÊïÊÌ¼", 37762), resourceCulture);
            }
        }
        
        public static string OV_Pipe_wall_thickness_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÛÒ×ÜïÎÊÓÕÔÉÄïÚÔÝÊÊÍÛÊïÊÌ¼Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 16109), resourceCulture);
            }
        }
        
        public static string OV_Point_Ordinal {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("£Ô×ÂïÎÄÅÊÓñÔÌ¼", 11577), resourceCulture);
            }
        }
        
        public static string OV_Point_Ordinal_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("£Ô×ÂïÎÄÅÊÓñÔÌ¼Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 55006), resourceCulture);
            }
        }
        
        public static string OV_Power {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("è°ó¼ÀÀ¾Â", 29372), resourceCulture);
            }
        }
        
        public static string OV_Power_factor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("è°ó¼ÀÀ¾Âï²ÐÅÀïÄÊÒÔÇÔ¾", 9031), resourceCulture);
            }
        }
        
        public static string OV_Power_factor_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("è°ó¼ÀÀ¾Âï²ÐÅÀïÄÊÒÔÇÔ¾Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 8705), resourceCulture);
            }
        }
        
        public static string OV_Power_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("è°ó¼ÀÀ¾Âğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 60212), resourceCulture);
            }
        }
        
        public static string OV_Pressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎä³", 56262), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_Inj__Point {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÄê³²îÅÄÀ", 51418), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_Inj__Point_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÄê³²îÅÄÀğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 58516), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_NA_point {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÂÁïÅÆÄ½", 54288), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_NA_point_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÂÁïÅÆÄ½Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 27041), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_Pump_Discharge {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÖÇÆÅÁÅÎ²ÖÔÀÎÊÆÄÊ×", 4492), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_the_heel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÄêîË¿Ä¾", 23197), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_the_heel_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÄêîË¿Ä¾Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 14631), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_the_toe {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÄêîË¿Ä¾", 33626), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_the_toe_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÄêîË¿Ä¾Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 41190), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_Wellhead {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÀÇÆÀÅÆÊ½", 56477), resourceCulture);
            }
        }
        
        public static string OV_Pressure_at_Wellhead_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÀÇÆÀÅÆÊ½Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 49507), resourceCulture);
            }
        }
        
        public static string OV_Pressure_drop__DeltaP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÅÊÆÄÌïÜ³¿ÎÑÑÄÆÖê¿½", 55050), resourceCulture);
            }
        }
        
        public static string OV_Pressure_drop__DeltaP_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÅÊÆÄÌïÜ³¿ÎÑÑÄÆÖê¿½Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 23972), resourceCulture);
            }
        }
        
        public static string OV_Pressure_drop_due_to_Art__Slug {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÅÊÆÄÌïËº²ïÉÄÅêÃËÎ¾", 65305), resourceCulture);
            }
        }
        
        public static string OV_Pressure_drop_due_to_Art__Slug_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄïÅÊÆÄÌïËº²ïÉÄÅêÃËÎ¾Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 40338), resourceCulture);
            }
        }
        
        public static string OV_pressure_for_fluid_props {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÉÂÃÊÇÁÅÄïÔ·ÆÃÆÐïÌ¿ÉÉ·¾", 23524), resourceCulture);
            }
        }
        
        public static string OV_pressure_for_fluid_props_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÉÂÃÊÇÁÅÄïÔ·ÆÃÆÐïÌ¿ÉÉ·¾Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 25966), resourceCulture);
            }
        }
        
        public static string OV_Pressure_Gradient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÇÉÆÄÍÊÔÂ", 27106), resourceCulture);
            }
        }
        
        public static string OV_Pressure_Gradient_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÇÉÆÄÍÊÔÂĞèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 50980), resourceCulture);
            }
        }
        
        public static string OV_Pressure_In {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄÄ", 35423), resourceCulture);
            }
        }
        
        public static string OV_Pressure_In_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÅÄÄĞèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 55916), resourceCulture);
            }
        }
        
        public static string OV_Pressure_Out {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÌÄÆ", 52091), resourceCulture);
            }
        }
        
        public static string OV_Pressure_Out_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÁÌÄÆĞèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 51416), resourceCulture);
            }
        }
        
        public static string OV_Pressure_Ratio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÅÔÊÏÌ¼", 1543), resourceCulture);
            }
        }
        
        public static string OV_Pressure_Ratio_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎïÅÔÊÏÌ¼Ğèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 1535), resourceCulture);
            }
        }
        
        public static string OV_Pressure_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("çÆÆÇÍÃÅÉÎÌèïú¶ÇÊÅÙÓÖÚÄæÌÏïú¶ÇÊÅÙÓÖÚÄæÇÐïì", 44113), resourceCulture);
            }
        }
        
        public static string OV_Produced__Associated___Coned__Gas_SG {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("æÍÒÇÌÐÈÅÆëÀÆÌÍÆÇĬÆÇÈÙÊÅÉÅÄëÄÎÅóÃÆÀ·óÁÄÎ³´", 13584), resourceCulture);
            }
        }
        
        public static string OV_Produced__Associated___Coned__Gas_SG_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("æÍÒÇÌÐÈÅÆëÀÆÌÍÆÇĬÆÇÈÙÊÅÉÅÄëÄÎÅóÃÆÀ·óÁÄÎ³´Ôèïú¶ÇÊÅÙÓÖÚÄæ»ÏïÇÐïì", 3189), resourceCulture);
            }
        }
    }
}
