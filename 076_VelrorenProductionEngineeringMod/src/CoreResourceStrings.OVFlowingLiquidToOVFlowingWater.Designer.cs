namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {

        public static string OV_Flowing_Liquid_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/,>$wg\'", 18385), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Heat_Capacity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/,.wjle{ocn}/iwmmlc", 28622), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Heat_Capacity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/,.wjle{ocn}/iwmmlc", 51789), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Mass_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/,23da}hgFqs/o>$wg\'", 46420), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c!utc/calpodvi\'590/>*mi/eifrs/o>$wg\'", 18364), resourceCulture);
            }
        }

        public static string OV_Flowing_liquid_phase_inversion_watercut {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a!utc=huojc}ieffyD32`dpox/,.wjle{ocn}/iwmmlc", 3290), resourceCulture);
            }
        }

        public static string OV_Flowing_liquid_phase_inversion_watercut_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a!utc=huojc}ieffyD32`dpox/.fpnog{teufr/mrc!", 22721), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Surface_Tension {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c!utc/calpodvi\'590/<)ingy-frg~it/kgcf", 30103), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Surface_Tension_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/,.{jkng}&aitaa}v", 65276), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Viscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c!utc/calpodvi\'590/.0{!zkcbk}c", 2893), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Viscosity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a!utc=huojc}ieffyD.0{!zkcbk}c", 2678), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Volume_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a\"utc!qrndvijk}xk/@972kyIbeohg/o>$wg\'", 21120), resourceCulture);
            }
        }

        public static string OV_Flowing_Liquid_Volume_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a!utc=huojc}ieffyD97<-c!aicx/o>$wg\'", 8207), resourceCulture);
            }
        }

        public static string OV_Flowing_live_oil_saturated_viscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_qouc`j#qvfwi(oIFmlljnoN<v jd~u{iM", 63929), resourceCulture);
            }
        }

        public static string OV_Flowing_live_oil_saturated_viscosity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_qouc`j#qvfwi(oIFmlljnoiw8gbrou=r", 63555), resourceCulture);
            }
        }

        public static string OV_Flowing_mass_fraction_gas {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a o~{ob$vgolkgwwyi6>ewbd}*lg", 42247), resourceCulture);
            }
        }

        public static string OV_Flowing_mass_fraction_gas_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a o~{ob$vgolkgwwyi4{#\'ooewbd*lg", 39209), resourceCulture);
            }
        }

        public static string OV_Flowing_Mass_Fraction_Liquid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/35hehmlH~hwd,e", 52323), resourceCulture);
            }
        }

        public static string OV_Flowing_Mass_Fraction_Liquid_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/45hehmlI/lqcc{c", 28037), resourceCulture);
            }
        }

        public static string OV_Flowing_Mixture_Conductivity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c\"utc/calpodvi\'590/0;ldet{`it~5;9", 40917), resourceCulture);
            }
        }

        public static string OV_Flowing_Mixture_Conductivity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_ptgc`j#qvfwi(odGk0;ldet{`it~58.&ksn", 32430), resourceCulture);
            }
        }

        public static string OV_Flowing_Mixture_Heat_Capacity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c!utc/calpodvi\'590/5/zmn`e;wct`5.wjle{ocn}/iwmmlc", 63764), resourceCulture);
            }
        }

        public static string OV_Flowing_Mixture_Heat_Capacity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_qouc`j#qvfwi(odGk5/zmn`e;wct`50.&ksn}/iwmmlc", 65475), resourceCulture);
            }
        }

        public static string OV_Flowing_No_slip_Mixture_Density {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`g}rcc aub{kmfxkh.3~hre}1sh|w5d", 22536), resourceCulture);
            }
        }

        public static string OV_Flowing_No_slip_Mixture_Density_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`g}rcc aub{kmfxkh-5.&ksn}3~hre}1sh|w7.", 7640), resourceCulture);
            }
        }

        public static string OV_Flowing_No_slip_Mixture_Viscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c ~kxqrvk`xj,c'395bg<gg|6", 34639), resourceCulture);
            }
        }

        public static string OV_Flowing_No_slip_Mixture_Viscosity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c ~kxqrvk`xj-b#395bg<gg|8", 49751), resourceCulture);
            }
        }

        public static string OV_Flowing_OGR {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`(rkc", 23280), resourceCulture);
            }
        }

        public static string OV_Flowing_OGR_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`)rkc", 4103), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Compressibility {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a!utc=huojc}ieffyD.fpnog{teufr/k{a", 50884), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Compressibility_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c ~kxqrvk`xj,b\'395~kvk+l", 2200), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Conductivity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c\"utc/calpodvi\'590/.fpnog{teufr/m`g", 10963), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Conductivity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_ptgc`j#qvfwi(oIFmlljnoM~`)", 29212), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Density {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c!utc/calpodvi\'590/.fpnog{teufr/qw|kj", 34812), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Density_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/.g}rcc$p(ref)", 25630), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c ~kxqrvk`xj\'3+.fpnog{teufr/k{a", 37006), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`$~kxqrvk`xj,b\'3+.fpnog{teufr", 46837), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Formation_Volume_Factor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(",c ~kxqrvk`xj,c(.fpnog{teufr/k{a!?p|bu`fvg/`~j", 45338), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Formation_Volume_Factor_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a \">zoclabzD.-jzvjj?p|bu`fvg/`~j", 16559), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_gas_Surface_Tension {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`(rkcs=x~rctap&3*B1\'wpdwy2pvugj&>*", 39510), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_gas_Surface_Tension_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/.>{kv3`+3(zfaatwg}}:hj", 59857), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Heat_Capacity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`(rkcs)~ohui*sct`5.wjle{ocn}/iwmmlc", 22013), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Heat_Capacity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`)rkcs3 lphuk*+8}4}7}/wjle{ocn}/iwmmlc", 18502), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Mass_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`(rkcs+.fpnog{teufr/o>$wg\'", 25363), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Mass_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a\"rkc!5. w}u,b\'+.o>$wg\'", 52915), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Viscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(`)rkcs1op``m$", 37016), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Viscosity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/.3mgm}`}pgk)", 36304), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Volume_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/,=;jsit~gs)@972kyIbeohg/o>$wg\'", 25097), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Volume_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/973;ocVqeb/o>$wg\'", 17058), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Water_Surface_Tension {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/.<(qpici^{udv2qw*+&1\'wpdwy2pvugj&>*", 42170), resourceCulture);
            }
        }

        public static string OV_Flowing_Oil_Water_Surface_Tension_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("moutc/calpodvi\'590/.;~kqhnha{mvc?p)1vsxo|tiwcfc[~f~lg&>*", 33669), resourceCulture);
            }
        }

        public static string OV_Flowing_Potential_RSL {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a o~{jmdk`hjD,*)}3yhdxgcn*3(|xx+?10-+2)'", 47451), resourceCulture);
            }
        }

        public static string OV_Flowing_Potential_RSL_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a o~{jmdk`hjD/*)}3yhdxgcn*3(|xx+?10-+2)'", 40308), resourceCulture);
            }
        }

        public static string OV_Flowing_Potential_RSO__RS_in_Oil_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a o~{jmdk`hjD*{rkvmk(`(rkcs/=5*sit~y5).b~`REjmuusgek.b<21146.8/", 57387), resourceCulture);
            }
        }

        public static string OV_Flowing_Potential_RSO__RS_in_Oil__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_qouc`j#qvfwi(odGk/l{xskd'rb:*{rkvmk(`(rkcs/(5*sit~y5).b~`REjmuusgek.b<21146.8/", 32078), resourceCulture);
            }
        }

        public static string OV_Flowing_Potential_RSw__RS_in_water_ {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a o~{jmdk`hjD*`lgmt\'3}5{x8*sit~y5).b~`REjmuusgek.b<21146.8/", 16418), resourceCulture);
            }
        }

        public static string OV_Flowing_Potential_RSw__RS_in_water__SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_qouc`j#qvfwi(odGk/l{xskd'rb:*`lgmt\'3}5{x8*sit~y5).b~`REjmuusgek.b<21146.8/", 20533), resourceCulture);
            }
        }

        public static string OV_Flowing_pressure__PWF {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*lrhuhi(4(lIphs;4i@f3d@4b:", 34572), resourceCulture);
            }
        }

        public static string OV_Flowing_pressure__PWF_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*lrhuhi(4(lIphs;4i@f3d@4b:", 61721), resourceCulture);
            }
        }

        public static string OV_Flowing_Slip_Mixture_Density {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a {pk}|P rxiav`wjaz8660rhuhmr`z/<", 53637), resourceCulture);
            }
        }

        public static string OV_Flowing_Slip_Mixture_Density_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*y`g}rcc\"qr`vkfxkh.3~hre}1sh|w5d", 23898), resourceCulture);
            }
        }

        public static string OV_Flowing_Slip_Mixture_Viscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a {pk}|P rxiav`wjaz8670ni~}bgaa?+", 37748), resourceCulture);
            }
        }

        public static string OV_Flowing_Slip_Mixture_Viscosity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*yjyxtoxjcdv,b#395bg<gg|6", 43543), resourceCulture);
            }
        }

        public static string OV_Flowing_Temperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(")a*vm~sgoyo,b~z?r~{TbTjath{d+13(:7.<+", 28668), resourceCulture);
            }
        }

        public static string OV_Flowing_Temperature_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("#lx}z~lorc`hj\"C.17(soyo<|x?r~{c", 31944), resourceCulture);
            }
        }

        public static string OV_Flowing_Total_Volume_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*{}k`v!{xoMhhtd\"D97<-c!aicx/o>$wg\'", 22345), resourceCulture);
            }
        }

        public static string OV_Flowing_Total_Volume_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*y`g}rcc<xwm|mmhuA7=0bp}p=o>$wg\'", 50643), resourceCulture);
            }
        }

        public static string OV_Flowing_Volume_Fraction_Gas {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*y`g}rcc&szjpfdi,piB>cqz-<", 8882), resourceCulture);
            }
        }

        public static string OV_Flowing_Volume_Fraction_Gas_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*x~}uwao{$vinky25byfqC=abj%v", 25318), resourceCulture);
            }
        }

        public static string OV_Flowing_volume_fraction_liquid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*{}k`v@xqji=vckH{rntpmx<|", 32867), resourceCulture);
            }
        }

        public static string OV_Flowing_volume_fraction_liquid_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*x~}uwH|{fyq|gy3Brvanm~0{k|y7", 8827), resourceCulture);
            }
        }

        public static string OV_Flowing_Water_Conductivity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*y`g}rcc+sct`m$-c\"utc/calpodvi\'590/,.~\"of,{e;29", 60568), resourceCulture);
            }
        }

        public static string OV_Flowing_Water_Conductivity_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*x~}uwD{w|}v{uxMhlmyz{n&/i<72.&ksn", 56665), resourceCulture);
            }
        }
    }
}
