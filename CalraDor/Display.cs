/*
 * Computes and holds the panel's screen layout and current visual style as process-wide static
 * state. The static constructor measures the primary screen, scales the top and bottom strips and
 * the side form to it, builds the user area through SetUserScreen, and fills the current Style
 * with system colours and gray bitmaps. Every layout setter recomputes the user rectangles and
 * raises UserScreenChanged only when its value really changes, and replacing CurrentStyle raises
 * StyleChanged. The placement helpers, the touch test and the colour and bitmap getters all read
 * this shared state at call time, so they reflect the latest change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NCTlib.Properties;

namespace CalraDor
{
	/// <summary>
	/// Representation of a screen Display.
	/// </summary>
	public static class Display
	{
		/// <summary>
		/// Runs once before Display is first used. Field initializers (fCurrentStyle and the two
		/// EventArgs) run before this body, so the style assignments below fill the Style instance
		/// created there. The order matters: fTopScreen and fBottomScreen must exist before
		/// SetUserScreen reads their heights.
		/// </summary>
		static Display()
		{
			ResourceMain.Culture = NCTlib.Language.Culture;
			fFullScreen = Screen.PrimaryScreen.Bounds;
			// Bounds covers the whole primary screen. On platforms other than CE it is replaced by
			// WorkingArea, which leaves out areas such as the taskbar.
			if ( !NCTlib.Config.GetPlatformCE )
			{
				fFullScreen = Screen.PrimaryScreen.WorkingArea;
			}
			fLefthand = false;
			fOpenedSideFormWidth = 0;
			fMenuBarHeight = DisplayConfig.UserMenuBarHeight;
			// The top and bottom strip heights scale the configured margins from the reference
			// DefaultScreenHeight to the real height. Integer math multiplies first and then cuts
			// off the fraction: with a reference of 600, a margin of 60 and a real height of 768,
			// 768*60/600 gives 76.
			int topHeight = fFullScreen.Height * DisplayConfig.UserScreenTopMargin / DisplayConfig.DefaultScreenHeight;
			int bottomHeight = fFullScreen.Height * DisplayConfig.UserScreenBottomMargin / DisplayConfig.DefaultScreenHeight;
			int defaultUserHeight = DisplayConfig.DefaultScreenHeight - DisplayConfig.UserScreenTopMargin - DisplayConfig.UserScreenBottomMargin;
			int userHeight = fFullScreen.Height - topHeight - bottomHeight;
			// Unlike the side form, the side bar width and the menu bar height are taken unscaled
			// from the configuration.
			fSideBarWidth = DisplayConfig.UserSideBarWidth;
			// The side form scales with the user area rather than the whole screen. Continuing the
			// example with both margins at 60, the reference user height is 480 and the real one
			// is 768-76-76 = 616, so a configured width of 300 becomes 300*616/480 = 385.
			fSideFormWidth = DisplayConfig.UserSideFormWidth * userHeight / defaultUserHeight;
			fTopScreen = new Rectangle( fFullScreen.Left, fFullScreen.Top, fFullScreen.Width, topHeight );
			// The bottom strip is anchored to the bottom edge of the usable area and spans its
			// full width.
			fBottomScreen = new Rectangle( fFullScreen.Left, fFullScreen.Bottom - bottomHeight, fFullScreen.Width, bottomHeight );
			SetUserScreen();

			// The default theme takes frame, caption and text colours from the system colours,
			// while the comment and graph colours are fixed. ColorGood, ColorStart, ColorStop,
			// ColorWarning, ColorError and ColorMenuSelect are not set here and keep whatever the
			// new Style holds.
			fCurrentStyle.ColorActiveBorder = SystemColors.ActiveBorder;
			fCurrentStyle.ColorInactiveBorder = SystemColors.InactiveBorder;
			fCurrentStyle.ColorActiveFormBorder = SystemColors.ActiveBorder;
			fCurrentStyle.ColorActiveCaption = SystemColors.ActiveCaption;
			fCurrentStyle.ColorInactiveCaption = SystemColors.InactiveCaption;
			fCurrentStyle.ColorActiveCaptionText = SystemColors.ActiveCaptionText;
			fCurrentStyle.ColorInactiveCaptionText = SystemColors.InactiveCaptionText;
			fCurrentStyle.ColorActiveForm = SystemColors.ControlLightLight;
			fCurrentStyle.ColorHeaderText = SystemColors.WindowText;
			fCurrentStyle.ColorHeaderBack = SystemColors.Control;
			fCurrentStyle.ColorHeaderBorder = SystemColors.ControlDark;
			fCurrentStyle.ColorAltHeaderBack = SystemColors.ControlLight;
			fCurrentStyle.ColorSelectedText = SystemColors.HighlightText;
			fCurrentStyle.ColorSelectedBack = SystemColors.Highlight;
			fCurrentStyle.ColorActiveText = SystemColors.WindowText;
			fCurrentStyle.ColorActiveBack = SystemColors.ControlLight;
			fCurrentStyle.ColorAlternateBack = SystemColors.ControlLightLight;
			fCurrentStyle.ColorInactiveText = SystemColors.GrayText;
			fCurrentStyle.ColorInactiveBack = SystemColors.ControlLight;
			fCurrentStyle.ColorEditText = SystemColors.WindowText;
			fCurrentStyle.ColorEditBack = SystemColors.Window;
			fCurrentStyle.ColorComment = Color.Green;
			fCurrentStyle.ColorCommentSelect = Color.GreenYellow;
			fCurrentStyle.ColorGraphNorm = Color.Green;
			fCurrentStyle.ColorGraphRapid = Color.Red;
			fCurrentStyle.ColorGraphThread = Color.Yellow;
			fCurrentStyle.ColorGraphBack = SystemColors.ControlDarkDark;
			fCurrentStyle.ColorGraphX = Color.Red;
			fCurrentStyle.ColorGraphY = Color.Green;
			fCurrentStyle.ColorGraphZ = Color.Blue;

			// No caption bitmap is set, so CaptionBmp returns null until another style supplies
			// one. BmpButtonForward and the Key bitmaps are likewise left as the new Style holds
			// them.
			fCurrentStyle.BmpCaption = null;
			fCurrentStyle.BmpButtonEn = Style_Gray.button_en;
			fCurrentStyle.BmpButtonDis = Style_Gray.button_dis;
			fCurrentStyle.BmpButtonEnDis = Style_Gray.button_EnDis;
			fCurrentStyle.BmpButtonOnOff = Style_Gray.button_OnOff;
			fCurrentStyle.BmpButtonOnOffDis = Style_Gray.button_OnOffDis;
			fCurrentStyle.BmpButtonClose = Style_Gray.button_close2bmp1;
			fCurrentStyle.BmpButtonSize = Style_Gray.button_size21bmp;
			fCurrentStyle.BmpButtonEnter = Style_Gray.button_ent;
			fCurrentStyle.BmpButtonEnterH = Style_Gray.button_entH;
			fCurrentStyle.BmpButtonBack = Style_Gray.button_back;
			fCurrentStyle.BmpButtonEsc = Style_Gray.button_esc;
		}

		#region property

		/// <summary>
		/// Event raised when Style is changed.
		/// </summary>
		public static event EventHandler StyleChanged;

		/// <summary>
		/// Event raised when UserScreen is changed.
		/// </summary>
		public static event EventHandler UserScreenChanged;
        
		/// <summary>
		/// Handle the StyleChanged event.
		/// </summary>
		static private void OnStyleChanged()
		{
           // The sender is always null and the same shared EventArgs instance is passed every
           // time. The null check skips raising the event when nobody has subscribed.
           if (StyleChanged != null)
            {
                StyleChanged( null, fStyleEvent );
            }
		}

		static private System.EventArgs fStyleEvent = new EventArgs();

        /// <summary>
		/// Handle the UserScreenChanged event.
		/// </summary>
		static private void OnUserScreenChanged()
		{
            // Raised only after SetUserScreen has updated both user rectangles, so handlers
            // already read the new layout.
            if (UserScreenChanged != null)
            {
                UserScreenChanged( null, fScreenEvent );
            }
		}

		static private System.EventArgs fScreenEvent = new EventArgs();

        #endregion property

		#region method
		/// <summary>
		/// Recomputes both user rectangles from the full screen, the strip heights, the side bar
		/// width and the currently opened side form width. Both share the same top and height: the
		/// space between the top and bottom strips. fUserScreen leaves room for the side bar and
		/// any opened side form, and fUserScreenClosedSideForm leaves room for the side bar only.
		/// It must run after any of those inputs changes.
		/// </summary>
		static private void SetUserScreen()
		{
            // In lefthand mode the side bar and side form sit at the left, so the user area is
            // shifted right by their widths; otherwise it starts at the screen's left edge and the
            // space is cut from the right. Example with a 1024 wide screen at left 0, a side bar
            // of 80 and a side form of 385 open: lefthand gives X = 465 and width 559, right-hand
            // gives X = 0 and the same width.
            if ( fLefthand ) {
				fUserScreen = new Rectangle( 
                    fFullScreen.Left + fSideBarWidth + fOpenedSideFormWidth, 
                    fFullScreen.Top + fTopScreen.Height,
    				fFullScreen.Width - fSideBarWidth - fOpenedSideFormWidth, 
                    fFullScreen.Height - fTopScreen.Height - fBottomScreen.Height );
				fUserScreenClosedSideForm = new Rectangle( 
                    fFullScreen.Left + fSideBarWidth, 
                    fFullScreen.Top + fTopScreen.Height,
                    fFullScreen.Width - fSideBarWidth, 
                    fFullScreen.Height - fTopScreen.Height - fBottomScreen.Height );
			}
			else {
				fUserScreen = new Rectangle( 
                    fFullScreen.Left, 
                    fFullScreen.Top + fTopScreen.Height,
    				fFullScreen.Width - fSideBarWidth - fOpenedSideFormWidth, 
                    fFullScreen.Height - fTopScreen.Height - fBottomScreen.Height );
				fUserScreenClosedSideForm = new Rectangle( 
                    fFullScreen.Left, 
                    fFullScreen.Top + fTopScreen.Height,
                    fFullScreen.Width - fSideBarWidth, 
                    fFullScreen.Height - fTopScreen.Height - fBottomScreen.Height );
             }
			// Passes the new user area and the full screen to NCTlib.DisplayScreen on every
			// recompute, which keeps the two in step.
			NCTlib.DisplayScreen.ClientRectangle = fUserScreen;
            NCTlib.DisplayScreen.SetScreenSize(fFullScreen);
         }
        #endregion method

        #region Set property get

        /// <summary>
		/// Lefthand is TRUE when correct the screen for lefthand mode.
		/// </summary>
        static private bool fLefthand;
        /// <summary>
        /// Switching sides flips the user area horizontally. Setting the current value again does
        /// nothing and raises no event.
        /// </summary>
        static public bool Lefthand
		{
			get
			{
				return fLefthand;
			}
			set
			{
				if ( fLefthand != value )
				{
					fLefthand = value;
					SetUserScreen();
					OnUserScreenChanged();
				}                    
			}
		}

		/// <summary>
        /// OpenedSideFormWidth.
		/// </summary>
		static private int fOpenedSideFormWidth;
		/// <summary>
		/// Width of the side form currently shown; the constructor starts it at 0. It is subtracted
		/// from fUserScreen but never from fUserScreenClosedSideForm.
		/// </summary>
		static public int OpenedSideFormWidth
		{
			get
			{
				return fOpenedSideFormWidth;
			}
			set
			{
				if ( fOpenedSideFormWidth != value )
				{
					fOpenedSideFormWidth = value;
					SetUserScreen();
					OnUserScreenChanged();
				}
			}
		}

		/// <summary>
		/// Height of the TopScreen
		/// </summary>
		public static int TopScreenHeight
		{
			get
			{
                return fTopScreen.Height;
			}
			set
			{
                // Only the height is changed; the strip keeps its top, and the user area's top and
                // height are recomputed from the new value.
                if ( fTopScreen.Height  != value )
				{
                    fTopScreen.Height = value;
					SetUserScreen();
					OnUserScreenChanged();
				}

			}
		}

		/// <summary>
		/// Height of the BottomScreen
		/// </summary>
		public static int BottomScreenHeight
		{
			get
			{
                return fBottomScreen.Height;
			}
			set
			{
                // The height is changed and Y is moved so the strip stays anchored to the bottom
                // edge. The user area is recomputed from the new height.
                if ( fBottomScreen.Height != value )
				{
                    fBottomScreen.Height = value;
                    fBottomScreen.Y = fFullScreen.Bottom - value;
					SetUserScreen();
					OnUserScreenChanged();
				}

			}
		}

		/// <summary>
		/// Width of the UserSideBar
		/// </summary>
		static private int fSideBarWidth;
		/// <summary>
		/// Side bar width, side form width and menu bar height are fixed once the static
		/// constructor has run; they have no setters.
		/// </summary>
		public static int SideBarWidth
		{
			get
			{
				return fSideBarWidth;
			}
        }

		/// <summary>
		/// Width of the UserSideForm
		/// </summary>
		static private int fSideFormWidth;
		public static int SideFormWidth
		{
			get
			{
				return fSideFormWidth;
			}
		}

        /// <summary>
		/// Height of the Main_Menu
		/// </summary>
		static private int fMenuBarHeight;
		public static int MenuBarHeight
		{
			get
			{
				return fMenuBarHeight;
			}
		}

		/// <summary>
		/// The Rectangle to the FullScreen
		/// </summary>
		static private Rectangle fFullScreen;
		public static Rectangle FullScreen
		{
			get
			{
				return fFullScreen;
			}
		}

		/// <summary>
		/// The Rectangle to the TopScreen
		/// </summary>
		static private Rectangle fTopScreen;
		public static Rectangle TopScreen
		{
			get
			{
				return fTopScreen;
			}
		}

		/// <summary>
		/// The Rectangle to the BottomScreen
		/// </summary>
		static private Rectangle fBottomScreen;
		public static Rectangle BottomScreen
		{
			get
			{
				return fBottomScreen;
			}
		}

		/// <summary>
		/// The Rectangle to the UserScreen
		/// </summary>
        static private Rectangle fUserScreen;
		public static Rectangle UserScreen
		{
			get
			{
				return fUserScreen;
			}
		}
        /// <summary>
        /// Same top and height as UserScreen, but its width excludes only the side bar. The
        /// placement points below use its size.
        /// </summary>
        static private Rectangle fUserScreenClosedSideForm;
        public static Rectangle UserScreenClosedSideForm
		{
			get
			{
                return fUserScreenClosedSideForm;
			}
		}
		#endregion property get

		#region points for forms to open
		/// <summary>
		/// The Point to the Left-Upper corner of the UserScreen
		/// </summary>
		public static Point LeftUp( Size FormSize )
		{
			// Point(1, 1) is only a starting value, because the initializer overwrites both
			// coordinates. FormSize is unused here since this corner needs no offset.
			return new Point( 1, 1 ) {
				X = fUserScreen.X, Y = fUserScreen.Y 
			};
		}

		/// <summary>
		/// The Point to the Left-Lower corner of the UserScreen
		/// </summary>
		public static Point LeftDown( Size FormSize ) 
		{
			// The vertical offset uses the closed-side-form height, which always equals the
			// UserScreen height, so the form's bottom edge meets the user area's bottom. With the
			// area at Y 76 and height 616, a 200 high form goes to Y 76+416 = 492.
			return new Point( 1,1 )  
            {
				X = fUserScreen.X, 
                Y = fUserScreen.Y + ( fUserScreenClosedSideForm.Height - FormSize.Height )
			};  
		}

		/// <summary>
		/// The Point to the Right-Upper corner of the UserScreen
		/// </summary>
		public static Point RightUp( Size FormSize )
		{   
			// The horizontal offset is measured from the closed-side-form X and uses the width
			// with the side form closed, so the result does not move when a side form opens. A
			// form wider than that width gives a negative offset and is placed left of
			// the origin.
			return new Point( 1, 1 )
            {
				X = fUserScreenClosedSideForm.X + ( fUserScreenClosedSideForm.Width - FormSize.Width ), 
                Y = fUserScreen.Y   
			}; 
		}

		/// <summary>
		/// The Point to the Right-Lower corner of the UserScreen
		/// </summary>
		public static Point RightDown( Size FormSize )
		{
			return new Point( 1, 1 )  
            {
				X = fUserScreenClosedSideForm.X + ( fUserScreenClosedSideForm.Width - FormSize.Width ),
				Y = fUserScreen.Y + ( fUserScreenClosedSideForm.Height  - FormSize.Height ) 
			}; 
		}

		/// <summary>
		/// The Point to the upper center position of the UserScreen
		/// </summary>
		public static Point CenterUp( Size FormSize )
		{
			// Centring halves the spare width with integer division, which rounds toward zero. A
			// closed width of 944 minus a 401 wide form leaves 543 spare, which gives an offset of
			// 271.
			return new Point( 1, 1 ) 
            {
				X = fUserScreenClosedSideForm.X + (( fUserScreenClosedSideForm.Width - FormSize.Width ) / 2), 
                Y = fUserScreen.Y 
			};     
		}

		/// <summary>
		/// The Point to the lower center position of the UserScreen
		/// </summary>
		public static Point CenterDown( Size FormSize )
		{
			return new Point( 1, 1 ) 
            {
				X = fUserScreenClosedSideForm.X + (( fUserScreenClosedSideForm.Width - FormSize.Width ) / 2),
				Y = fUserScreen.Y + ( fUserScreenClosedSideForm.Height  - FormSize.Height ) 
			};      
		}

		/// <summary>
		/// The Point to the left center position of the UserScreen
		/// </summary>
		public static Point CenterLeft( Size FormSize )
		{
			return new Point( 1, 1 )  
            {
				X = fUserScreen.X, 
				Y = fUserScreen.Y + (( fUserScreenClosedSideForm.Height - FormSize.Height ) / 2) 
			};     
		}
		/// <summary>
		/// The Point to the right center position of the UserScreen
		/// </summary>
		public static Point CenterRight( Size FormSize )
		{
			return new Point( 1, 1 ) 
            {
				X = fUserScreenClosedSideForm.X + ( fUserScreenClosedSideForm.Width - FormSize.Width ),
				Y = fUserScreen.Y + (( fUserScreenClosedSideForm.Height - FormSize.Height ) / 2) 
			};    
		}
		
		/// <summary>
		/// The Point to the center position of the ScreenWithoutSideBar
		/// </summary>
		public static Point Center( Size FormSize )
		{
			return new Point( 1, 1 ) 
            {
				X = fUserScreenClosedSideForm.X + ((  fUserScreenClosedSideForm.Width - FormSize.Width ) / 2), 
				Y = fUserScreen.Y + (( fUserScreenClosedSideForm.Height - FormSize.Height ) / 2) 
			};         
		}
		#endregion points for forms to open
		
		#region Touchsetting

		/// <summary>
		/// Treshold beyond which a trundle is seen as a move
		/// </summary>
		public static int TouchMoveThreshold
		{
			get
			{
				// Both thresholds are read from DisplayConfig on every call and are not cached.
				return DisplayConfig.Touch_move_threshold;
			}
		}

		/// <summary>
		/// Treshold beyond which a hold is seen as a trundle
		/// </summary>
		public static int TouchTimeThreshold
		{
			get
			{
				return DisplayConfig.Touch_time_threshold;
			}
		}

		/// <summary>
		/// True, if the change in x and y are greater than the threshold
		/// </summary>
		public static bool TouchMoved( int dx, int dy, int dt )
		{
			// A touch counts as a move only if it travelled at least the move threshold on either
			// axis and also lasted at least the time threshold. With a move threshold of 10, dx =
			// -12 passes the distance test through Math.Abs, but the result is still false while
			// dt is below the time threshold.
			return ( Math.Abs( dx ) >= DisplayConfig.Touch_move_threshold || 
                     Math.Abs( dy ) >= DisplayConfig.Touch_move_threshold ) &&
                    ( dt >= DisplayConfig.Touch_time_threshold ); 
		}
        #endregion Touchsetting

        #region style color
		/// <summary>
		/// The current style for the UI.
		/// </summary>
		static Style fCurrentStyle = new Style();
		/// <summary>
		/// Replacing the style raises StyleChanged only when the new value is != to the current
		/// one. Assigning the same style again raises nothing.
		/// </summary>
		static public Style CurrentStyle
		{
			get
			{
				return fCurrentStyle;
			}
			set
			{
				if ( fCurrentStyle != value )
				{
					fCurrentStyle = value;
					OnStyleChanged();
				}
			}
		}
        /// <summary>
        /// The colour getters read fCurrentStyle on every call, so after CurrentStyle is replaced
        /// they return the new style's values.
        /// </summary>
        public static Color ColorActiveBorder
		{
			get
			{
				return fCurrentStyle.ColorActiveBorder;
			}
        }
		public static Color ColorActiveFormBorder
		{
			get
			{
				return fCurrentStyle.ColorActiveFormBorder;
			}
        }
        public static Color ColorInactiveBorder
		{
			get
			{
				return fCurrentStyle.ColorInactiveBorder;
			}
		}
		public static Color ColorActiveCaption
		{
			get
			{
				return fCurrentStyle.ColorActiveCaption;
			}
		}
		public static Color ColorInactiveCaption
		{
			get
			{
				return fCurrentStyle.ColorInactiveCaption;
			}
		}
		public static Color ColorActiveCaptionText
		{
			get
			{
				return fCurrentStyle.ColorActiveCaptionText;
			}
		}
		public static Color ColorInactiveCaptionText
		{
			get
			{
				return fCurrentStyle.ColorInactiveCaptionText;
			}
		}
		public static Color ColorHeaderText
		{
			get
			{
				return fCurrentStyle.ColorHeaderText;
			}
		}
		public static Color ColorHeaderBack
		{
			get
			{
				return fCurrentStyle.ColorHeaderBack;
			}
		}
		public static Color ColorHeaderBorder
		{
			get
			{
				return fCurrentStyle.ColorHeaderBorder;
			}
		}
		public static Color ColorAltHeaderBack
		{
			get
			{
				return fCurrentStyle.ColorAltHeaderBack;
			}
		}
		public static Color ColorSelectedText
		{
			get
			{
				return fCurrentStyle.ColorSelectedText;
			}
		}
		public static Color ColorSelectedBack
		{
			get
			{
				return fCurrentStyle.ColorSelectedBack;
			}
		}
		public static Color ColorActiveText
		{
			get
			{
				return fCurrentStyle.ColorActiveText;
			}
		}

		public static Color ColorComment
		{
			get
			{
				return fCurrentStyle.ColorComment;
			}
		}

		public static Color ColorCommentSelect
		{
			get
			{
				return fCurrentStyle.ColorCommentSelect;
			}
		}

		public static Color ColorAlternateBack
		{
			get
			{
				return fCurrentStyle.ColorAlternateBack;
			}
		}
		public static Color ColorActiveForm
		{
			get
			{
				return fCurrentStyle.ColorActiveForm;
			}
		}
		public static Color ColorActiveBack
		{
			get
			{
				return fCurrentStyle.ColorActiveBack;
			}
		}
		public static Color ColorInactiveText
		{
			get
			{
				return fCurrentStyle.ColorInactiveText;
			}
		}
		public static Color ColorInactiveBack
		{
			get
			{
				return fCurrentStyle.ColorInactiveBack;
			}
		}
		public static Color ColorEditText
		{
			get
			{
				return fCurrentStyle.ColorEditText;
			}
		}
		public static Color ColorEditBack
		{
			get
			{
				return fCurrentStyle.ColorEditBack;
			}
		}

        public static Color ColorGood
        {
            get
            {
                return fCurrentStyle.ColorGood;
            }
        }
        public static Color ColorStart
        {
            get
            {
                return fCurrentStyle.ColorStart;
            }
        }
        public static Color ColorStop
        {
            get
            {
                return fCurrentStyle.ColorStop;
            }
        }
        public static Color ColorWarning
        {
            get
            {
                return fCurrentStyle.ColorWarning;
            }
        }
        public static Color ColorError
        {
            get
            {
                return fCurrentStyle.ColorError;
            }
        }

        public static Color ColorMenuSelect
        {
            get
            {
                return fCurrentStyle.ColorMenuSelect;
            }
            set
            {
                // Writes straight into the current style and raises no StyleChanged, so
                // StyleChanged listeners are not told of this change.
                fCurrentStyle.ColorMenuSelect = value;
            }
        }

        public static Color ColorGraphNorm
        {
            get
            {
                return fCurrentStyle.ColorGraphNorm;
            }
        }
        public static Color ColorGraphRapid
        {
            get
            {
                return fCurrentStyle.ColorGraphRapid;
            }
        }
        public static Color ColorGraphThread
        {
            get
            {
                return fCurrentStyle.ColorGraphThread;
            }
        }
        public static Color ColorGraphBack
        {
            get
            {
                return fCurrentStyle.ColorGraphBack;
            }
        }
        public static Color ColorGraphX
        {
            get
            {
                return fCurrentStyle.ColorGraphX;
            }
        }
        public static Color ColorGraphY
        {
            get
            {
                return fCurrentStyle.ColorGraphY;
            }
        }
        public static Color ColorGraphZ
        {
            get
            {
                return fCurrentStyle.ColorGraphZ;
            }
        }
        #endregion style color

        #region buttons
		/// <summary>
		/// Returns null with the default style, because the static constructor sets BmpCaption to
		/// null.
		/// </summary>
		public static Bitmap CaptionBmp
		{
			get
			{
				return fCurrentStyle.BmpCaption; 
			}
		}

        /// <summary>
        /// Like the colours, the bitmap getters read the current style live on every call.
        /// </summary>
        public static Bitmap ButtonEnBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonEn; 
			}
		}

		public static Bitmap ButtonDisBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonDis; 
			}
        }
		public static Bitmap ButtonEnDisBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonEnDis;
			}
		}
		public static Bitmap ButtonOnOffBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonOnOff;
			}
		}
		public static Bitmap ButtonOnOffDisBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonOnOffDis;
			}
		}
		public static Bitmap ButtonCloseBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonClose;
			}
		}
		public static Bitmap ButtonSizeBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonSize;
			}
		}
		public static Bitmap ButtonEnterBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonEnter;
			}
		}
		public static Bitmap ButtonEnterHBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonEnterH;
			}
		}
        public static Bitmap ButtonBackBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonBack;
			}
		}
        public static Bitmap ButtonForwardBmp
        {
            get
            {
                return fCurrentStyle.BmpButtonForward;
            }
        }
        public static Bitmap ButtonEscBmp
		{
			get
			{
				return fCurrentStyle.BmpButtonEsc;
			}
		}
        public static Bitmap KeyBackSpButton
        {
            get
            {
                return fCurrentStyle.KeyBackSpButton;
            }
        }
        public static Bitmap KeyDownButton
        {
            get
            {
                return fCurrentStyle.KeyDownButton;
            }
        }
        public static Bitmap KeyEnterButton
        {
            get
            {
                return fCurrentStyle.KeyEnterButton;
            }
        }
        public static Bitmap KeyLeftButton
        {
            get
            {
                return fCurrentStyle.KeyLeftButton;
            }
        }
        public static Bitmap KeyRightButton
        {
            get
            {
                return fCurrentStyle.KeyRightButton;
            }
        }
        public static Bitmap KeyShiftButton
        {
            get
            {
                return fCurrentStyle.KeyShiftButton;
            }
        }
        public static Bitmap KeyUpButton
        {
            get
            {
                return fCurrentStyle.KeyUpButton;
            }
        }
        #endregion buttons     
    }
}
