/*
 * Serves a fixed set of named bitmap icons from the embedded resource set "MelbeDor.LadderImages"
 * and caches each one in its own private static field. Each getter checks its object-typed cache
 * field. On a miss it asks the shared ResourceManager for the named object under resourceCulture,
 * stores the result and returns it cast to Bitmap. The ResourceManager is created on first use by
 * whichever getter runs first, and every getter then shares it. Dispose walks all private static
 * object fields by reflection, disposes what they hold and nulls them, so the next getter call
 * loads the icon again from the resources.
 */
namespace MelbeDor {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    internal class LadderImages {
        
        /// <summary>
        /// Created by the ResourceManager getter on first access and kept from then on. Dispose
        /// leaves it in place because its declared type is ResourceManager rather than object, so
        /// reloads after Dispose reuse this same manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null unless Culture is set. A null culture passed to GetObject makes the
        /// ResourceManager use the current thread's CurrentUICulture at the moment of each load.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The icon caches are declared as object, not Bitmap, because Dispose selects fields by
        /// FieldType == typeof(object). A cache declared with any other type would be skipped
        /// there, so it would be neither disposed nor reset. A new icon needs a field declared this
        /// same way. Each field is null until its getter first loads it, and again after Dispose.
        /// </summary>
        private static System.Object fABMPIcon;
        private static System.Object fAddIcon;
        private static System.Object fBBMPIcon;
        private static System.Object fClosedBMPIcon;
        private static System.Object fCMPIcon;
        private static System.Object fCntIcon;
        private static System.Object fDifdIcon;
        private static System.Object fDifuIcon;
        private static System.Object fDivideIcon;
        private static System.Object fEndIcon;
        private static System.Object fFPAcosIcon;
        private static System.Object fFPAddIcon;
        private static System.Object fFPAsinIcon;
        private static System.Object fFPAtanIcon;
        private static System.Object fFPCompareIcon;
        private static System.Object fFPCosIcon;
        private static System.Object fFPDed2RadIcon;
        private static System.Object fFPDivideIcon;
        private static System.Object fFPExpIcon;
        private static System.Object fFPFixIcon;
        private static System.Object fFPFltIcon;
        private static System.Object fFPlogIcon;
        private static System.Object fFPMultiplyIcon;
        private static System.Object fFPPwrIcon;
        private static System.Object fFPRad2DegIcon;
        private static System.Object fFPSinIcon;
        private static System.Object fFPSqrtIcon;
        private static System.Object fFPSubtractIcon;
        private static System.Object fFPTanIcon;
        private static System.Object fJmeIcon;
        private static System.Object fJmpIcon;
        private static System.Object fLBMPIcon;
        private static System.Object fMessageDblIcon;
        private static System.Object fMovIcon;
        private static System.Object fMultiplyIcon;
        private static System.Object fMvnIcon;
        private static System.Object fNormalLIcon;
        private static System.Object fOpenedBMPIcon;
        private static System.Object fOutBmpIcon;
        private static System.Object fOutNotIcon;
        private static System.Object fResetIcon;
        private static System.Object fRETIcon;
        private static System.Object fReversibleIcon;
        private static System.Object fSBNIcon;
        private static System.Object fSBSIcon;
        private static System.Object fSetIcon;
        private static System.Object fShASLIcon;
        private static System.Object fShASRIcon;
        private static System.Object fShRLNCIcon;
        private static System.Object fShRRNCIcon;
        private static System.Object fSimpleLineIcon;
        private static System.Object fSubtractIcon;
        private static System.Object fTBMPIcon;
        private static System.Object fTimerIcon;
        private static System.Object fUpsideDnTBMPIcon;
        private static System.Object fVerticalIcon;
        private static System.Object fCOMIcon;
        private static System.Object fANDWIcon;
        private static System.Object fORWIcon;
        private static System.Object fSectionIcon;
        private static System.Object fFSHLIcon;
        private static System.Object fFSHRIcon;
        private static System.Object fMsgIcon;
        private static System.Object fFPMovIcon;
        private static System.Object fCtUpIcon;
        private static System.Object fCtreIcon;
        private static System.Object fAlrIcon;
        private static System.Object fRemIcon;
        private static System.Object fMsgfIcon;
        private static System.Object fAlrfIcon;
        private static System.Object fRemfIcon;
        private static System.Object fTemporaryRelayIcon;
        private static System.Object fSwitchIcon;
        private static System.Object fCaseIcon;
        private static System.Object fSwitchEndIcon;
        private static System.Object fCtDnIcon;
        private static System.Object fCmpxIcon;
        private static System.Object fBCDIcon;
        private static System.Object fBINIcon;
        private static System.Object fGetPocketNumbIcon;
        private static System.Object fSetPocketNumbIcon;
        private static System.Object fCprIcon;
        private static System.Object fCneIcon;
        private static System.Object fCltIcon;
        private static System.Object fCleIcon;
        private static System.Object fCgtIcon;
        private static System.Object fCgeIcon;
        private static System.Object fTmrIcon;
        private static System.Object fDctIcon;
        private static System.Object fTmdIcon;
        private static System.Object fTpulseIcon;
        private static System.Object fNewCntrIcon;
        private static System.Object fNewCntIcon;
        private static System.Object fRotIcon;
        private static System.Object fCustomIcon;
        private static System.Object fChangeTooLIcon;
        private static System.Object fShtrIcon;
        private static System.Object fAshlIcon;
        private static System.Object fAshrIcon;
        private static System.Object fArtlIcon;
        private static System.Object fArtrIcon;
        private static System.Object fMacrIcon;
        private static System.Object fMacwIcon;
        private static System.Object fRegWIcon;
        private static System.Object fSchWIcon;
        private static System.Object fMaxWIcon;
        private static System.Object fScpIcon;
        private static System.Object fNewTimerIcon;
        private static System.Object fNegIcon;
        private static System.Object fNewAndIcon;
        private static System.Object fNewOrIcon;
        private static System.Object fNewXorIcon;
        private static System.Object fNewAddIcon;
        private static System.Object fNewSubIcon;
        private static System.Object fNewMulIcon;
        private static System.Object fNewDivIcon;
        private static System.Object fFlltIcon;
        private static System.Object fFlleIcon;
        private static System.Object fFleqIcon;
        private static System.Object fFlneIcon;
        private static System.Object fFlgeIcon;
        private static System.Object fFlgtIcon;
        private static System.Object fSelectionIcon;
        private static System.Object fMoveCommandIcon;
        private static System.Object fMReadIcon;   // 多方式ｱｸｾｽ参照出力
        private static System.Object fMWriteIcon;  // 多方式ｱｸｾｽ参照更新出力

        /// <summary>
        /// Every member is static, so an instance carries no state and this constructor does
        /// nothing.
        /// </summary>
        internal LadderImages() {
        }
        
        /// <summary>
        /// Releases every cached icon and clears the caches, so later getter calls build fresh
        /// objects. The getters hand out the very objects these fields hold. A caller still holding
        /// a Bitmap obtained before this call is left with a disposed object.
        /// </summary>
        public static void Dispose() {
            // Reflection returns all private static fields, including resourceMan and
            // resourceCulture, and the type test below is what keeps those two out. GetFields
            // guarantees no particular order, so the icons are disposed in no fixed sequence.
            foreach (FieldInfo field in typeof(LadderImages).GetFields(BindingFlags.NonPublic | BindingFlags.Static)) {
                // Example: resourceMan has FieldType ResourceManager and resourceCulture has
                // CultureInfo, so both fail this test and survive. Each fAddIcon-style field
                // passes the test.
                if (field.FieldType == typeof(System.Object)) {
                    // The as-cast yields null both for a cache that was never filled and for a
                    // cached value that does not implement IDisposable, and either case skips the
                    // Dispose call.
                    IDisposable icon = field.GetValue(null) as IDisposable;
                    if (icon != null) {
                        icon.Dispose();
                    }
                    // The field is nulled even when nothing was disposed. A cached non-disposable
                    // object is therefore dropped too, and the next getter call returns to the
                    // ResourceManager.
                    field.SetValue(null, null);
                }
            }
        }
        
        /// <summary>
        ///   このクラスによって使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager on first read for the base name "MelbeDor.LadderImages" in this
            // class's assembly. Every later read returns the same instance, and all icon getters
            // go through it.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The constructor only records the base name and assembly. If that resource
                    // set is absent, the failure surfaces on the first GetObject call in an icon
                    // getter, not here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelbeDor.LadderImages", typeof(LadderImages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns whatever was last assigned, or null if nothing was ever set, in which case
            // lookups follow the thread's UI culture.
            get {
                return resourceCulture;
            }
            // A new culture only affects icons that are not cached yet. Example: read AddIcon, set
            // Culture, then read AddIcon again, and the second read returns the first object
            // unchanged until Dispose clears fAddIcon.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// On the first call fABMPIcon is null, so the resource "ABMPIcon" is fetched and stored.
        /// On the second call ReferenceEquals sees the stored object and returns it with no further
        /// lookup.
        /// </summary>
        internal static System.Drawing.Bitmap ABMPIcon {
            get {
                if (object.ReferenceEquals(fABMPIcon, null)) {
                    fABMPIcon = ResourceManager.GetObject("ABMPIcon", resourceCulture);
                }
                // The cast happens only on return. If the stored resource is not a Bitmap, the
                // cast throws InvalidCastException, and because the value was already stored,
                // every later call throws again until Dispose clears the field.
                return ((System.Drawing.Bitmap)(fABMPIcon));
            }
        }
        
        internal static System.Drawing.Bitmap AddIcon {
            get {
                // If GetObject finds no entry named "AddIcon" it returns null. The field stays
                // null, this getter returns null, and the next call repeats the lookup.
                if (object.ReferenceEquals(fAddIcon, null)) {
                    fAddIcon = ResourceManager.GetObject("AddIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fAddIcon));
            }
        }
        
        internal static System.Drawing.Bitmap BBMPIcon {
            get {
                // Object.ReferenceEquals tests the reference itself, so no equality operator on
                // the cached object's type can change whether a lookup happens.
                if (object.ReferenceEquals(fBBMPIcon, null)) {
                    fBBMPIcon = ResourceManager.GetObject("BBMPIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fBBMPIcon));
            }
        }
        
        /// <summary>
        /// Loaded under the culture in force at its own first read. ClosedBMPIcon and OpenedBMPIcon
        /// fill separate fields, so they can end up cached under different cultures if Culture
        /// changes between their first reads.
        /// </summary>
        internal static System.Drawing.Bitmap ClosedBMPIcon {
            get {
                if (object.ReferenceEquals(fClosedBMPIcon, null)) {
                    fClosedBMPIcon = ResourceManager.GetObject("ClosedBMPIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fClosedBMPIcon));
            }
        }
        
        internal static System.Drawing.Bitmap CMPIcon {
            get {
                // Lookup keys are compared case-sensitively by default, so "CMPIcon" here and
                // "CmpxIcon" in CmpxIcon are unrelated entries.
                if (object.ReferenceEquals(fCMPIcon, null)) {
                    fCMPIcon = ResourceManager.GetObject("CMPIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCMPIcon));
            }
        }
        
        internal static System.Drawing.Bitmap CntIcon {
            get {
                if (object.ReferenceEquals(fCntIcon, null)) {
                    fCntIcon = ResourceManager.GetObject("CntIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCntIcon));
            }
        }
        
        /// <summary>
        /// The key string is written out separately from the property name, so renaming this
        /// property does not change which resource it reads.
        /// </summary>
        internal static System.Drawing.Bitmap DifdIcon {
            get {
                if (object.ReferenceEquals(fDifdIcon, null)) {
                    fDifdIcon = ResourceManager.GetObject("DifdIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fDifdIcon));
            }
        }
        
        internal static System.Drawing.Bitmap DifuIcon {
            get {
                // If no other getter has run yet, touching ResourceManager here creates the shared
                // manager as a side effect of this first icon read.
                if (object.ReferenceEquals(fDifuIcon, null)) {
                    fDifuIcon = ResourceManager.GetObject("DifuIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fDifuIcon));
            }
        }
        
        internal static System.Drawing.Bitmap DivideIcon {
            get {
                if (object.ReferenceEquals(fDivideIcon, null)) {
                    // Any exception from GetObject, such as a missing resource set, propagates to
                    // the caller before the assignment. The field therefore stays null and the
                    // next call tries again.
                    fDivideIcon = ResourceManager.GetObject("DivideIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fDivideIcon));
            }
        }
        
        internal static System.Drawing.Bitmap EndIcon {
            get {
                if (object.ReferenceEquals(fEndIcon, null)) {
                    // Callers share this cached instance. Disposing it from outside leaves a
                    // disposed Bitmap in fEndIcon that every later read returns until Dispose
                    // resets the field.
                    fEndIcon = ResourceManager.GetObject("EndIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fEndIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPAcosIcon {
            get {
                if (object.ReferenceEquals(fFPAcosIcon, null)) {
                    fFPAcosIcon = ResourceManager.GetObject("FPAcosIcon", resourceCulture);
                }
                // No copy is made on return. Drawing into or otherwise changing the returned
                // Bitmap changes it for every other user of FPAcosIcon.
                return ((System.Drawing.Bitmap)(fFPAcosIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPAddIcon {
            get {
                if (object.ReferenceEquals(fFPAddIcon, null)) {
                    fFPAddIcon = ResourceManager.GetObject("FPAddIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPAddIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPAsinIcon {
            get {
                if (object.ReferenceEquals(fFPAsinIcon, null)) {
                    fFPAsinIcon = ResourceManager.GetObject("FPAsinIcon", resourceCulture);
                }
                // Same lazy scheme as the other getters: fFPAsinIcon holds the object from the
                // first successful lookup until Dispose nulls it.
                return ((System.Drawing.Bitmap)(fFPAsinIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPAtanIcon {
            get {
                if (object.ReferenceEquals(fFPAtanIcon, null)) {
                    fFPAtanIcon = ResourceManager.GetObject("FPAtanIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPAtanIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPCompareIcon {
            get {
                if (object.ReferenceEquals(fFPCompareIcon, null)) {
                    fFPCompareIcon = ResourceManager.GetObject("FPCompareIcon", resourceCulture);
                }
                // After Dispose, the next read creates a new object, so a reference comparison
                // against a FPCompareIcon obtained before Dispose returns false.
                return ((System.Drawing.Bitmap)(fFPCompareIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPCosIcon {
            get {
                if (object.ReferenceEquals(fFPCosIcon, null)) {
                    fFPCosIcon = ResourceManager.GetObject("FPCosIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPCosIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPDed2RadIcon {
            get {
                // The key is looked up exactly as spelled, "FPDed2RadIcon", and the resource entry
                // must carry that same spelling for the lookup to find it.
                if (object.ReferenceEquals(fFPDed2RadIcon, null)) {
                    fFPDed2RadIcon = ResourceManager.GetObject("FPDed2RadIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPDed2RadIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPDivideIcon {
            get {
                if (object.ReferenceEquals(fFPDivideIcon, null)) {
                    fFPDivideIcon = ResourceManager.GetObject("FPDivideIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPDivideIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPExpIcon {
            get {
                if (object.ReferenceEquals(fFPExpIcon, null)) {
                    // Only fFPExpIcon is checked and filled here. Clearing another field, or
                    // setting another icon's resource, has no effect on this getter.
                    fFPExpIcon = ResourceManager.GetObject("FPExpIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPExpIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPFixIcon {
            get {
                if (object.ReferenceEquals(fFPFixIcon, null)) {
                    fFPFixIcon = ResourceManager.GetObject("FPFixIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPFixIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPFltIcon {
            get {
                if (object.ReferenceEquals(fFPFltIcon, null)) {
                    fFPFltIcon = ResourceManager.GetObject("FPFltIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPFltIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPlogIcon {
            get {
                // The lower-case l in "FPlogIcon" is part of the key. Under the default
                // case-sensitive lookup, an entry spelled with an upper-case L would not match,
                // and the getter would return null.
                if (object.ReferenceEquals(fFPlogIcon, null)) {
                    fFPlogIcon = ResourceManager.GetObject("FPlogIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPlogIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPMultiplyIcon {
            get {
                if (object.ReferenceEquals(fFPMultiplyIcon, null)) {
                    fFPMultiplyIcon = ResourceManager.GetObject("FPMultiplyIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPMultiplyIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPPwrIcon {
            get {
                if (object.ReferenceEquals(fFPPwrIcon, null)) {
                    // The second argument is resourceCulture as read at this moment, not when
                    // ResourceManager was created. The culture used is therefore the one current
                    // at the first successful read of this icon.
                    fFPPwrIcon = ResourceManager.GetObject("FPPwrIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPPwrIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPRad2DegIcon {
            get {
                if (object.ReferenceEquals(fFPRad2DegIcon, null)) {
                    fFPRad2DegIcon = ResourceManager.GetObject("FPRad2DegIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPRad2DegIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPSinIcon {
            get {
                if (object.ReferenceEquals(fFPSinIcon, null)) {
                    fFPSinIcon = ResourceManager.GetObject("FPSinIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPSinIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPSqrtIcon {
            get {
                if (object.ReferenceEquals(fFPSqrtIcon, null)) {
                    fFPSqrtIcon = ResourceManager.GetObject("FPSqrtIcon", resourceCulture);
                }
                // Returning the cast of the field, not of the GetObject result, means a cached
                // value and a freshly loaded value come back through one path.
                return ((System.Drawing.Bitmap)(fFPSqrtIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPSubtractIcon {
            get {
                if (object.ReferenceEquals(fFPSubtractIcon, null)) {
                    fFPSubtractIcon = ResourceManager.GetObject("FPSubtractIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPSubtractIcon));
            }
        }
        
        internal static System.Drawing.Bitmap FPTanIcon {
            get {
                if (object.ReferenceEquals(fFPTanIcon, null)) {
                    fFPTanIcon = ResourceManager.GetObject("FPTanIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPTanIcon));
            }
        }
        
        internal static System.Drawing.Bitmap JmeIcon {
            get {
                if (object.ReferenceEquals(fJmeIcon, null)) {
                    fJmeIcon = ResourceManager.GetObject("JmeIcon", resourceCulture);
                }
                // Key "JmeIcon" and field fJmeIcon form one pair. Dispose resets the field, and
                // only this getter refills it.
                return ((System.Drawing.Bitmap)(fJmeIcon));
            }
        }
        
        internal static System.Drawing.Bitmap JmpIcon {
            get {
                if (object.ReferenceEquals(fJmpIcon, null)) {
                    fJmpIcon = ResourceManager.GetObject("JmpIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fJmpIcon));
            }
        }
        
        internal static System.Drawing.Bitmap LBMPIcon {
            get {
                if (object.ReferenceEquals(fLBMPIcon, null)) {
                    fLBMPIcon = ResourceManager.GetObject("LBMPIcon", resourceCulture);
                }
                // A null result here, from a missing entry, is not cached, so repeated reads keep
                // querying the ResourceManager until an entry is found.
                return ((System.Drawing.Bitmap)(fLBMPIcon));
            }
        }
        
        internal static System.Drawing.Bitmap MessageDblIcon {
            get {
                if (object.ReferenceEquals(fMessageDblIcon, null)) {
                    fMessageDblIcon = ResourceManager.GetObject("MessageDblIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMessageDblIcon));
            }
        }
        
        internal static System.Drawing.Bitmap MovIcon {
            get {
                if (object.ReferenceEquals(fMovIcon, null)) {
                    fMovIcon = ResourceManager.GetObject("MovIcon", resourceCulture);
                }
                // The cached object outlives the reads that use it. Its underlying image resources
                // are released only when Dispose runs or the object is otherwise disposed.
                return ((System.Drawing.Bitmap)(fMovIcon));
            }
        }
        
        internal static System.Drawing.Bitmap MultiplyIcon {
            get {
                if (object.ReferenceEquals(fMultiplyIcon, null)) {
                    fMultiplyIcon = ResourceManager.GetObject("MultiplyIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMultiplyIcon));
            }
        }
        
        internal static System.Drawing.Bitmap MvnIcon {
            get {
                if (object.ReferenceEquals(fMvnIcon, null)) {
                    fMvnIcon = ResourceManager.GetObject("MvnIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMvnIcon));
            }
        }
        
        internal static System.Drawing.Bitmap NormalLIcon {
            get {
                // The key "NormalLIcon" keeps the capital L as written. Any change to the resource
                // name must be mirrored here because lookups are case-sensitive.
                if (object.ReferenceEquals(fNormalLIcon, null)) {
                    fNormalLIcon = ResourceManager.GetObject("NormalLIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNormalLIcon));
            }
        }
        
        internal static System.Drawing.Bitmap OpenedBMPIcon {
            get {
                // Paired with ClosedBMPIcon in name only. The two share no state, and each loads,
                // caches and is reset on its own.
                if (object.ReferenceEquals(fOpenedBMPIcon, null)) {
                    fOpenedBMPIcon = ResourceManager.GetObject("OpenedBMPIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fOpenedBMPIcon));
            }
        }
        
        internal static System.Drawing.Bitmap OutBmpIcon {
            get {
                if (object.ReferenceEquals(fOutBmpIcon, null)) {
                    fOutBmpIcon = ResourceManager.GetObject("OutBmpIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fOutBmpIcon));
            }
        }
        
        internal static System.Drawing.Bitmap OutNotIcon {
            get {
                if (object.ReferenceEquals(fOutNotIcon, null)) {
                    fOutNotIcon = ResourceManager.GetObject("OutNotIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fOutNotIcon));
            }
        }
        
        internal static System.Drawing.Bitmap ResetIcon {
            get {
                if (object.ReferenceEquals(fResetIcon, null)) {
                    fResetIcon = ResourceManager.GetObject("ResetIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fResetIcon));
            }
        }
        
        internal static System.Drawing.Bitmap RETIcon {
            get {
                // The upper-case key "RETIcon" must match the resource entry exactly. The property
                // name is spelled the same way but plays no part in the lookup.
                if (object.ReferenceEquals(fRETIcon, null)) {
                    fRETIcon = ResourceManager.GetObject("RETIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fRETIcon));
            }
        }
        
        internal static System.Drawing.Bitmap ReversibleIcon {
            get {
                if (object.ReferenceEquals(fReversibleIcon, null)) {
                    fReversibleIcon = ResourceManager.GetObject("ReversibleIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fReversibleIcon));
            }
        }
        
        internal static System.Drawing.Bitmap SBNIcon {
            get {
                if (object.ReferenceEquals(fSBNIcon, null)) {
                    fSBNIcon = ResourceManager.GetObject("SBNIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSBNIcon));
            }
        }
        
        internal static System.Drawing.Bitmap SBSIcon {
            get {
                if (object.ReferenceEquals(fSBSIcon, null)) {
                    fSBSIcon = ResourceManager.GetObject("SBSIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSBSIcon));
            }
        }
        
        internal static System.Drawing.Bitmap SetIcon {
            get {
                if (object.ReferenceEquals(fSetIcon, null)) {
                    fSetIcon = ResourceManager.GetObject("SetIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSetIcon));
            }
        }
        
        internal static System.Drawing.Bitmap ShASLIcon {
            get {
                if (object.ReferenceEquals(fShASLIcon, null)) {
                    fShASLIcon = ResourceManager.GetObject("ShASLIcon", resourceCulture);
                }
                // fShASLIcon and fShASRIcon are filled independently. Reading one never loads the
                // other.
                return ((System.Drawing.Bitmap)(fShASLIcon));
            }
        }
        
        internal static System.Drawing.Bitmap ShASRIcon {
            get {
                if (object.ReferenceEquals(fShASRIcon, null)) {
                    fShASRIcon = ResourceManager.GetObject("ShASRIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fShASRIcon));
            }
        }
        
        internal static System.Drawing.Bitmap ShRLNCIcon {
            get {
                if (object.ReferenceEquals(fShRLNCIcon, null)) {
                    // The mixed-case key "ShRLNCIcon" is used exactly as written, and a resource
                    // entry differing only in letter case would not be found.
                    fShRLNCIcon = ResourceManager.GetObject("ShRLNCIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fShRLNCIcon));
            }
        }
        
        internal static System.Drawing.Bitmap ShRRNCIcon {
            get {
                if (object.ReferenceEquals(fShRRNCIcon, null)) {
                    fShRRNCIcon = ResourceManager.GetObject("ShRRNCIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fShRRNCIcon));
            }
        }
        
        internal static System.Drawing.Bitmap SimpleLineIcon {
            get {
                if (object.ReferenceEquals(fSimpleLineIcon, null)) {
                    fSimpleLineIcon = ResourceManager.GetObject("SimpleLineIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSimpleLineIcon));
            }
        }
        
        internal static System.Drawing.Bitmap SubtractIcon {
            get {
                if (object.ReferenceEquals(fSubtractIcon, null)) {
                    fSubtractIcon = ResourceManager.GetObject("SubtractIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSubtractIcon));
            }
        }
        
        internal static System.Drawing.Bitmap TBMPIcon {
            get {
                if (object.ReferenceEquals(fTBMPIcon, null)) {
                    fTBMPIcon = ResourceManager.GetObject("TBMPIcon", resourceCulture);
                }
                // The first read pays for the resource lookup and decoding, and later reads only
                // test the field and cast.
                return ((System.Drawing.Bitmap)(fTBMPIcon));
            }
        }
        
        internal static System.Drawing.Bitmap TimerIcon {
            get {
                if (object.ReferenceEquals(fTimerIcon, null)) {
                    fTimerIcon = ResourceManager.GetObject("TimerIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fTimerIcon));
            }
        }
        
        internal static System.Drawing.Bitmap UpsideDnTBMPIcon {
            get {
                if (object.ReferenceEquals(fUpsideDnTBMPIcon, null)) {
                    fUpsideDnTBMPIcon = ResourceManager.GetObject("UpsideDnTBMPIcon", resourceCulture);
                }
                // The key "UpsideDnTBMPIcon" is distinct from "TBMPIcon". Each has its own field,
                // so neither read affects the other's cache.
                return ((System.Drawing.Bitmap)(fUpsideDnTBMPIcon));
            }
        }
        
        internal static System.Drawing.Bitmap VerticalIcon {
            get {
                if (object.ReferenceEquals(fVerticalIcon, null)) {
                    fVerticalIcon = ResourceManager.GetObject("VerticalIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fVerticalIcon));
            }
        }

        internal static System.Drawing.Bitmap COMIcon {
            get {
                if (object.ReferenceEquals(fCOMIcon, null)) {
                    // Fields added later in the declaration list, such as fCOMIcon, are still
                    // picked up by Dispose because it enumerates fields by type, not by a fixed
                    // list.
                    fCOMIcon = ResourceManager.GetObject("COMIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCOMIcon));
            }
        }

        internal static System.Drawing.Bitmap ANDWIcon {
            get {
                if (object.ReferenceEquals(fANDWIcon, null)) {
                    fANDWIcon = ResourceManager.GetObject("ANDWIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fANDWIcon));
            }
        }

        internal static System.Drawing.Bitmap ORWIcon {
            get {
                if (object.ReferenceEquals(fORWIcon, null)) {
                    fORWIcon = ResourceManager.GetObject("ORWIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fORWIcon));
            }
        }

        internal static System.Drawing.Bitmap SectionIcon {
            get {
                if (object.ReferenceEquals(fSectionIcon, null)) {
                    fSectionIcon = ResourceManager.GetObject("SectionIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSectionIcon));
            }
        }

        internal static System.Drawing.Bitmap FSHLIcon {
            get {
                if (object.ReferenceEquals(fFSHLIcon, null)) {
                    fFSHLIcon = ResourceManager.GetObject("FSHLIcon", resourceCulture);
                }
                // If GetObject throws here, fFSHLIcon keeps its previous null and no partial value
                // is stored.
                return ((System.Drawing.Bitmap)(fFSHLIcon));
            }
        }

        internal static System.Drawing.Bitmap FSHRIcon {
            get {
                if (object.ReferenceEquals(fFSHRIcon, null)) {
                    fFSHRIcon = ResourceManager.GetObject("FSHRIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFSHRIcon));
            }
        }

        internal static System.Drawing.Bitmap MsgIcon {
            get {
                if (object.ReferenceEquals(fMsgIcon, null)) {
                    fMsgIcon = ResourceManager.GetObject("MsgIcon", resourceCulture);
                }
                // A caller that needs its own independently modifiable copy has to copy this
                // Bitmap itself, because the getter always returns the shared cached object.
                return ((System.Drawing.Bitmap)(fMsgIcon));
            }
        }

        internal static System.Drawing.Bitmap FPMovIcon {
            get {
                if (object.ReferenceEquals(fFPMovIcon, null)) {
                    fFPMovIcon = ResourceManager.GetObject("FPMovIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFPMovIcon));
            }
        }

        internal static System.Drawing.Bitmap CtUpIcon {
            get {
                if (object.ReferenceEquals(fCtUpIcon, null)) {
                    fCtUpIcon = ResourceManager.GetObject("CtUpIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCtUpIcon));
            }
        }

        internal static System.Drawing.Bitmap CtreIcon {
            get {
                if (object.ReferenceEquals(fCtreIcon, null)) {
                    // The key passed here is "Ctre". It is the only thing that decides which entry
                    // fills fCtreIcon, whatever the property is named.
                    fCtreIcon = ResourceManager.GetObject("Ctre", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCtreIcon));
            }
        }

        internal static System.Drawing.Bitmap AlrIcon {
            get {
                if (object.ReferenceEquals(fAlrIcon, null)) {
                    fAlrIcon = ResourceManager.GetObject("AlrIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fAlrIcon));
            }
        }

        internal static System.Drawing.Bitmap RemIcon {
            get {
                if (object.ReferenceEquals(fRemIcon, null)) {
                    fRemIcon = ResourceManager.GetObject("RemIcon", resourceCulture);
                }
                // Until Dispose runs, RemIcon and RemfIcon each keep their own first-loaded
                // object, and neither read disturbs the other.
                return ((System.Drawing.Bitmap)(fRemIcon));
            }
        }

        internal static System.Drawing.Bitmap MsgfIcon {
            get {
                if (object.ReferenceEquals(fMsgfIcon, null)) {
                    fMsgfIcon = ResourceManager.GetObject("MsgfIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMsgfIcon));
            }
        }

        internal static System.Drawing.Bitmap AlrfIcon {
            get {
                if (object.ReferenceEquals(fAlrfIcon, null)) {
                    fAlrfIcon = ResourceManager.GetObject("AlrfIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fAlrfIcon));
            }
        }

        internal static System.Drawing.Bitmap RemfIcon {
            get {
                if (object.ReferenceEquals(fRemfIcon, null)) {
                    fRemfIcon = ResourceManager.GetObject("RemfIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fRemfIcon));
            }
        }

        internal static System.Drawing.Bitmap TemporaryRelayIcon {
            get {
                if (object.ReferenceEquals(fTemporaryRelayIcon, null)) {
                    // The key "TemporaryRelayIcon" is matched whole. A resource entry must carry
                    // this exact name for the getter to return non-null.
                    fTemporaryRelayIcon = ResourceManager.GetObject("TemporaryRelayIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fTemporaryRelayIcon));
            }
        }

        internal static System.Drawing.Bitmap SwitchIcon {
            get {
                if (object.ReferenceEquals(fSwitchIcon, null)) {
                    fSwitchIcon = ResourceManager.GetObject("SwitchIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSwitchIcon));
            }
        }

        internal static System.Drawing.Bitmap CaseIcon {
            get {
                if (object.ReferenceEquals(fCaseIcon, null)) {
                    fCaseIcon = ResourceManager.GetObject("CaseIcon", resourceCulture);
                }
                // Reading CaseIcon never touches fSwitchIcon or fSwitchEndIcon. Each icon in that
                // trio loads on its own first read.
                return ((System.Drawing.Bitmap)(fCaseIcon));
            }
        }

        internal static System.Drawing.Bitmap SwitchEndIcon {
            get {
                if (object.ReferenceEquals(fSwitchEndIcon, null)) {
                    fSwitchEndIcon = ResourceManager.GetObject("SwitchEndIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSwitchEndIcon));
            }
        }

        internal static System.Drawing.Bitmap CtDnIcon {
            get {
                if (object.ReferenceEquals(fCtDnIcon, null)) {
                    fCtDnIcon = ResourceManager.GetObject("CtDnIcon", resourceCulture);
                }
                // After Dispose, the first read here calls GetObject again and stores a new
                // object, so memory freed by Dispose is reclaimed only for icons not read again.
                return ((System.Drawing.Bitmap)(fCtDnIcon));
            }
        }

        internal static System.Drawing.Bitmap CmpxIcon {
            get {
                if (object.ReferenceEquals(fCmpxIcon, null)) {
                    fCmpxIcon = ResourceManager.GetObject("CmpxIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCmpxIcon));
            }
        }

        internal static System.Drawing.Bitmap BCDIcon {
            get {
                if (object.ReferenceEquals(fBCDIcon, null)) {
                    fBCDIcon = ResourceManager.GetObject("BCDIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fBCDIcon));
            }
        }

        internal static System.Drawing.Bitmap BINIcon {
            get {
                if (object.ReferenceEquals(fBINIcon, null)) {
                    // Keys "BCDIcon" and "BINIcon" differ only in their last letters. With
                    // case-sensitive lookup, each must match its entry exactly.
                    fBINIcon = ResourceManager.GetObject("BINIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fBINIcon));
            }
        }

        internal static System.Drawing.Bitmap GetPocketNumbIcon {
            get {
                if (object.ReferenceEquals(fGetPocketNumbIcon, null)) {
                    fGetPocketNumbIcon = ResourceManager.GetObject("GetPocketNumbIcon", resourceCulture);
                }
                // The key "GetPocketNumbIcon" is used as written and is the sole link between this
                // property and its resource entry.
                return ((System.Drawing.Bitmap)(fGetPocketNumbIcon));
            }
        }

        internal static System.Drawing.Bitmap MoveTooLIcon {
            get {
                if (object.ReferenceEquals(fSetPocketNumbIcon, null)) {
                    // This getter reads the resource named "MoveTooLIcon" and caches the result in
                    // fSetPocketNumbIcon, which is the field its ReferenceEquals test checks.
                    fSetPocketNumbIcon = ResourceManager.GetObject("MoveTooLIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSetPocketNumbIcon));
            }
        }

        internal static System.Drawing.Bitmap CprIcon {
            get {
                if (object.ReferenceEquals(fCprIcon, null)) {
                    fCprIcon = ResourceManager.GetObject("CprIcon", resourceCulture);
                }
                // The value returned is the one stored in fCprIcon. Replacing that field elsewhere
                // would change what every later read returns.
                return ((System.Drawing.Bitmap)(fCprIcon));
            }
        }

        internal static System.Drawing.Bitmap CneIcon {
            get {
                if (object.ReferenceEquals(fCneIcon, null)) {
                    fCneIcon = ResourceManager.GetObject("CneIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCneIcon));
            }
        }

        internal static System.Drawing.Bitmap CltIcon {
            get {
                if (object.ReferenceEquals(fCltIcon, null)) {
                    fCltIcon = ResourceManager.GetObject("CltIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCltIcon));
            }
        }

        internal static System.Drawing.Bitmap CleIcon {
            get {
                if (object.ReferenceEquals(fCleIcon, null)) {
                    fCleIcon = ResourceManager.GetObject("CleIcon", resourceCulture);
                }
                // CltIcon, CleIcon, CgtIcon and CgeIcon each load independently. Only the ones
                // actually read are ever cached or later disposed.
                return ((System.Drawing.Bitmap)(fCleIcon));
            }
        }

        internal static System.Drawing.Bitmap CgtIcon {
            get {
                if (object.ReferenceEquals(fCgtIcon, null)) {
                    fCgtIcon = ResourceManager.GetObject("CgtIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCgtIcon));
            }
        }

        internal static System.Drawing.Bitmap CgeIcon {
            get {
                if (object.ReferenceEquals(fCgeIcon, null)) {
                    fCgeIcon = ResourceManager.GetObject("CgeIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fCgeIcon));
            }
        }

        internal static System.Drawing.Bitmap TmrIcon {
            get {
                if (object.ReferenceEquals(fTmrIcon, null)) {
                    fTmrIcon = ResourceManager.GetObject("TmrIcon", resourceCulture);
                }
                // Dispose disposes only icons that were read at least once. An icon never read has
                // a null field, which Dispose skips.
                return ((System.Drawing.Bitmap)(fTmrIcon));
            }
        }

        internal static System.Drawing.Bitmap DctIcon {
            get {
                if (object.ReferenceEquals(fDctIcon, null)) {
                    fDctIcon = ResourceManager.GetObject("DctIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fDctIcon));
            }
        }

        internal static System.Drawing.Bitmap TmdIcon {
            get {
                if (object.ReferenceEquals(fTmdIcon, null)) {
                    fTmdIcon = ResourceManager.GetObject("TmdIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fTmdIcon));
            }
        }

        internal static System.Drawing.Bitmap TpulseIcon {
            get {
                if (object.ReferenceEquals(fTpulseIcon, null)) {
                    fTpulseIcon = ResourceManager.GetObject("TpulseIcon", resourceCulture);
                }
                // The key "TpulseIcon" uses a lower-case p, and that exact casing is required for
                // the lookup to succeed.
                return ((System.Drawing.Bitmap)(fTpulseIcon));
            }
        }

        internal static System.Drawing.Bitmap NewCntrIcon {
            get {
                if (object.ReferenceEquals(fNewCntrIcon, null)) {
                    fNewCntrIcon = ResourceManager.GetObject("NewCntrIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNewCntrIcon));
            }
        }

        internal static System.Drawing.Bitmap NewCntIcon {
            get {
                if (object.ReferenceEquals(fNewCntIcon, null)) {
                    fNewCntIcon = ResourceManager.GetObject("NewCntIcon", resourceCulture);
                }
                // NewCntIcon and NewCntrIcon read different keys into different fields, so loading
                // one leaves the other untouched.
                return ((System.Drawing.Bitmap)(fNewCntIcon));
            }
        }

        internal static System.Drawing.Bitmap RotIcon {
            get {
                if (object.ReferenceEquals(fRotIcon, null)) {
                    fRotIcon = ResourceManager.GetObject("RotIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fRotIcon));
            }
        }

        internal static System.Drawing.Bitmap CustomIcon {
            get {
                if (object.ReferenceEquals(fCustomIcon, null)) {
                    fCustomIcon = ResourceManager.GetObject("CustomIcon", resourceCulture);
                }
                // A culture set through Culture after this icon is cached has no effect on it
                // until Dispose clears fCustomIcon.
                return ((System.Drawing.Bitmap)(fCustomIcon));
            }
        }

        internal static System.Drawing.Bitmap ChangeTooLIcon {
            get {
                if (object.ReferenceEquals(fChangeTooLIcon, null)) {
                    fChangeTooLIcon = ResourceManager.GetObject("ChangeTooLIcon", resourceCulture);
                }
                // The key "ChangeTooLIcon" keeps its capital L, and a resource entry must match
                // that casing exactly.
                return ((System.Drawing.Bitmap)(fChangeTooLIcon));
            }
        }

        internal static System.Drawing.Bitmap ShtrIcon {
            get {
                if (object.ReferenceEquals(fShtrIcon, null)) {
                    fShtrIcon = ResourceManager.GetObject("ShtrIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fShtrIcon));
            }
        }

        internal static System.Drawing.Bitmap AshlIcon {
            get {
                if (object.ReferenceEquals(fAshlIcon, null)) {
                    fAshlIcon = ResourceManager.GetObject("AshlIcon", resourceCulture);
                }
                // A disposed bitmap stored here by an outside caller is still returned and would
                // fail when drawn. Only Dispose replaces it with a fresh load.
                return ((System.Drawing.Bitmap)(fAshlIcon));
            }
        }

        internal static System.Drawing.Bitmap AshrIcon {
            get {
                if (object.ReferenceEquals(fAshrIcon, null)) {
                    fAshrIcon = ResourceManager.GetObject("AshrIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fAshrIcon));
            }
        }

        internal static System.Drawing.Bitmap ArtlIcon {
            get {
                if (object.ReferenceEquals(fArtlIcon, null)) {
                    fArtlIcon = ResourceManager.GetObject("ArtlIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fArtlIcon));
            }
        }

        internal static System.Drawing.Bitmap ArtrIcon {
            get {
                if (object.ReferenceEquals(fArtrIcon, null)) {
                    fArtrIcon = ResourceManager.GetObject("ArtrIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fArtrIcon));
            }
        }

        internal static System.Drawing.Bitmap MacrIcon {
            get {
                if (object.ReferenceEquals(fMacrIcon, null)) {
                    fMacrIcon = ResourceManager.GetObject("MacrIcon", resourceCulture);
                }
                // MacrIcon and MacwIcon are separate caches. Dispose resets both, and each reloads
                // only on its own next read.
                return ((System.Drawing.Bitmap)(fMacrIcon));
            }
        }

        internal static System.Drawing.Bitmap MacwIcon {
            get {
                if (object.ReferenceEquals(fMacwIcon, null)) {
                    fMacwIcon = ResourceManager.GetObject("MacwIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMacwIcon));
            }
        }

        internal static System.Drawing.Bitmap RegWIcon {
            get {
                if (object.ReferenceEquals(fRegWIcon, null)) {
                    fRegWIcon = ResourceManager.GetObject("RegWIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fRegWIcon));
            }
        }

        internal static System.Drawing.Bitmap SchWIcon {
            get {
                if (object.ReferenceEquals(fSchWIcon, null)) {
                    fSchWIcon = ResourceManager.GetObject("SchWIcon", resourceCulture);
                }
                // If the resource set has no invariant or culture-specific entry "SchWIcon", every
                // read returns null and retries the lookup.
                return ((System.Drawing.Bitmap)(fSchWIcon));
            }
        }

        internal static System.Drawing.Bitmap MaxWIcon {
            get {
                if (object.ReferenceEquals(fMaxWIcon, null)) {
                    fMaxWIcon = ResourceManager.GetObject("MaxWIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMaxWIcon));
            }
        }

        internal static System.Drawing.Bitmap ScpIcon {
            get {
                if (object.ReferenceEquals(fScpIcon, null)) {
                    fScpIcon = ResourceManager.GetObject("ScpIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fScpIcon));
            }
        }

        internal static System.Drawing.Bitmap NewTimerIcon {
            get {
                if (object.ReferenceEquals(fNewTimerIcon, null)) {
                    fNewTimerIcon = ResourceManager.GetObject("NewTimerIcon", resourceCulture);
                }
                // The key "NewTimerIcon" is separate from "TimerIcon" and "TmrIcon". The three
                // fields never share an object.
                return ((System.Drawing.Bitmap)(fNewTimerIcon));
            }
        }

        internal static System.Drawing.Bitmap NegIcon {
            get {
                if (object.ReferenceEquals(fNegIcon, null)) {
                    fNegIcon = ResourceManager.GetObject("NegIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNegIcon));
            }
        }

        internal static System.Drawing.Bitmap NewAndIcon {
            get {
                if (object.ReferenceEquals(fNewAndIcon, null)) {
                    fNewAndIcon = ResourceManager.GetObject("NewAndIcon", resourceCulture);
                }
                // NewAndIcon, NewOrIcon and NewXorIcon each perform one lookup on first read and
                // then return their cached object.
                return ((System.Drawing.Bitmap)(fNewAndIcon));
            }
        }

        internal static System.Drawing.Bitmap NewOrIcon {
            get {
                if (object.ReferenceEquals(fNewOrIcon, null)) {
                    fNewOrIcon = ResourceManager.GetObject("NewOrIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNewOrIcon));
            }
        }

        internal static System.Drawing.Bitmap NewXorIcon {
            get {
                if (object.ReferenceEquals(fNewXorIcon, null)) {
                    fNewXorIcon = ResourceManager.GetObject("NewXorIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNewXorIcon));
            }
        }

        internal static System.Drawing.Bitmap NewAddIcon {
            get {
                if (object.ReferenceEquals(fNewAddIcon, null)) {
                    fNewAddIcon = ResourceManager.GetObject("NewAddIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNewAddIcon));
            }
        }

        internal static System.Drawing.Bitmap NewSubIcon {
            get {
                if (object.ReferenceEquals(fNewSubIcon, null)) {
                    fNewSubIcon = ResourceManager.GetObject("NewSubIcon", resourceCulture);
                }
                // On a read after Dispose, fNewSubIcon is null again, so this branch runs and a
                // new Bitmap is stored and returned.
                return ((System.Drawing.Bitmap)(fNewSubIcon));
            }
        }

        internal static System.Drawing.Bitmap NewMulIcon {
            get {
                if (object.ReferenceEquals(fNewMulIcon, null)) {
                    fNewMulIcon = ResourceManager.GetObject("NewMulIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNewMulIcon));
            }
        }

        internal static System.Drawing.Bitmap NewDivIcon {
            get {
                if (object.ReferenceEquals(fNewDivIcon, null)) {
                    fNewDivIcon = ResourceManager.GetObject("NewDivIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fNewDivIcon));
            }
        }

        internal static System.Drawing.Bitmap FlltIcon {
            get {
                if (object.ReferenceEquals(fFlltIcon, null)) {
                    fFlltIcon = ResourceManager.GetObject("FlltIcon", resourceCulture);
                }
                // The six Fl* getters below follow the same check, load and cast steps, each bound
                // to its own key and field.
                return ((System.Drawing.Bitmap)(fFlltIcon));
            }
        }

        internal static System.Drawing.Bitmap FlleIcon {
            get {
                if (object.ReferenceEquals(fFlleIcon, null)) {
                    fFlleIcon = ResourceManager.GetObject("FlleIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFlleIcon));
            }
        }

        internal static System.Drawing.Bitmap FleqIcon {
            get {
                if (object.ReferenceEquals(fFleqIcon, null)) {
                    fFleqIcon = ResourceManager.GetObject("FleqIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFleqIcon));
            }
        }

        internal static System.Drawing.Bitmap FlneIcon {
            get {
                if (object.ReferenceEquals(fFlneIcon, null)) {
                    fFlneIcon = ResourceManager.GetObject("FlneIcon", resourceCulture);
                }
                // Callers comparing two FlneIcon references get equality only if no Dispose
                // happened between the reads.
                return ((System.Drawing.Bitmap)(fFlneIcon));
            }
        }

        internal static System.Drawing.Bitmap FlgeIcon {
            get {
                if (object.ReferenceEquals(fFlgeIcon, null)) {
                    fFlgeIcon = ResourceManager.GetObject("FlgeIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFlgeIcon));
            }
        }

        internal static System.Drawing.Bitmap FlgtIcon {
            get {
                if (object.ReferenceEquals(fFlgtIcon, null)) {
                    fFlgtIcon = ResourceManager.GetObject("FlgtIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fFlgtIcon));
            }
        }

        internal static System.Drawing.Bitmap SelectionIcon {
            get {
                if (object.ReferenceEquals(fSelectionIcon, null)) {
                    // A missing "SelectionIcon" entry yields null rather than an exception,
                    // provided the resource set itself exists.
                    fSelectionIcon = ResourceManager.GetObject("SelectionIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fSelectionIcon));
            }
        }

        internal static System.Drawing.Bitmap MoveCommandIcon {
            get {
                if (object.ReferenceEquals(fMoveCommandIcon, null)) {
                    fMoveCommandIcon = ResourceManager.GetObject("MoveCommandIcon", resourceCulture);
                }
                // The object in fMoveCommandIcon is returned as is. Dispose is the only code here
                // that releases it.
                return ((System.Drawing.Bitmap)(fMoveCommandIcon));
            }
        }

        // 多方式ｱｸｾｽ参照出力
        internal static System.Drawing.Bitmap MReadIcon {
            // Loaded from key "MReadIcon" on first read under resourceCulture and kept in
            // fMReadIcon until Dispose.
            get {
                if (object.ReferenceEquals(fMReadIcon, null)) {
                    fMReadIcon = ResourceManager.GetObject("MReadIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMReadIcon));
            }
        }

        // 多方式ｱｸｾｽ参照更新出力
        internal static System.Drawing.Bitmap MWriteIcon {
            // Last of the cached icons. fMWriteIcon, like every object-typed field above, is
            // disposed and nulled by Dispose and refilled here on the next read.
            get {
                if (object.ReferenceEquals(fMWriteIcon, null)) {
                    fMWriteIcon = ResourceManager.GetObject("MWriteIcon", resourceCulture);
                }
                return ((System.Drawing.Bitmap)(fMWriteIcon));
            }
        }
    }
}
