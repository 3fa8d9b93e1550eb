/*
 * Keeps a cached copy of per-axis data and raises change events. RefreshAx reads each used axis
 * into AxData and compares chosen fields with the private shadow array AxDataOld. Each change
 * raises one event, and the shadow is updated so the same change is not reported twice. At the end
 * the whole AxData array is published through EventAxData. Init must run first so that the Visible
 * flags of the two arrays agree for used axes. Events are sent through AutoRefresh.MainControl
 * when it exists.
 */
using System ;
using System.Windows.Forms ;
using AlnoTo.Parameters ;

namespace AlnoTo.Measure
{
	public class Axes
	{
		#region global variables
		//PUBLIC AND VISIBLE Part <axes>

		/// <summary>
		/// all axes data from NC.DLL
		/// </summary>
		public static Direct.Measure.Axes.tAxData [] AxData = new Direct.Measure.Axes.tAxData [Direct.Config.NumberOfAxes];

		//!!!!!!!!!!!!!all AxDatasOld belong together (<PrivateStuf>
		private static Direct.Measure.Axes.tAxData [] AxDataOld = new Direct.Measure.Axes.tAxData [Direct.Config.NumberOfAxes];

		/// <summary>
		/// axes configuration data from NC.DLL
		/// </summary>
		public static Direct.Measure.Axes.tAxInfo [] AxInfo = new Direct.Measure.Axes.tAxInfo [Direct.Config.NumberOfAxes];

		#endregion


		#region Delegates

		/// <summary>
		/// Handlers receive the AxData array object itself, not a copy, so they see later refreshes
		/// and any writes they make reach the cache.
		/// </summary>
		public delegate void AxDataDelegate (Direct.Measure.Axes.tAxData[] _axData) ;
		public static event AxDataDelegate EventAxData ;

		/// <summary>
		/// RefreshAx only ever raises this event with true.
		/// </summary>
		public delegate void AxPosSaveDelegate(bool _needSave, int axNum);
		public static event AxPosSaveDelegate EventAxNeedSave;

		public delegate void EventRefOkDelegate (int AxIndex, System.EventArgs e) ;
		public static event	EventRefOkDelegate EventRefOk ;

		public delegate void EventStatusDelegate (int AxIndex, System.EventArgs e) ;
		public static event	EventStatusDelegate EventStatus ;
	
		public delegate void EventMtnDisDelegate (int AxIndex, System.EventArgs e) ;
		public static event	EventMtnDisDelegate EventMtnDis ;

		public delegate void EventAxisLockDelegate (int AxIndex, System.EventArgs e) ;
		public static event	EventAxisLockDelegate EventAxisLock ;

		public delegate void EventAxisDiamDelegate (int AxIndex, System.EventArgs e) ;
		public static event EventAxisDiamDelegate EventAxisDiam ;

		public delegate void EventVisibleDelegate (int AxIndex, System.EventArgs e) ;
		public static event EventVisibleDelegate EventVisible ;
		#endregion


		#region Events
		
		/// <summary>
		/// Each *Fire helper follows the same pattern. If MainControl is set, Control.Invoke runs
		/// the handlers on that control's thread and blocks until they finish. Otherwise they run
		/// on the calling thread.
		/// </summary>
		private static void EventAxNeedSaveFire(bool need, int axNum)
		{
			if (EventAxNeedSave != null)
			{
				if(AutoRefresh.MainControl != null)
				{
					// The object array must match the delegate's parameters in order and type:
					// bool, then int.
					AutoRefresh.MainControl.Invoke (EventAxNeedSave, new object[] { need, axNum});
				}
				else
				{
					EventAxNeedSave.Invoke(need, axNum);
				}
			}

		}

		private static void EventRefOkFire (int AxIndex)
		{
			if (EventRefOk != null)
			{
				if (AutoRefresh.MainControl != null)
				{
					AutoRefresh.MainControl.Invoke (EventRefOk, new object[] { AxIndex, new System.EventArgs() } ) ;
				}
				else
				{
					EventRefOk(AxIndex, new System.EventArgs()) ;
				}
			}
		}
		private static void EventStatusFire (int AxIndex)
		{
			if (EventStatus != null)
			{
				if (AutoRefresh.MainControl != null)
				{
					AutoRefresh.MainControl.Invoke (EventStatus, new object[] { AxIndex, new System.EventArgs() } ) ;
				}
				else
				{
					EventStatus(AxIndex, new System.EventArgs()) ;
				}
			}
		}
		private static void EventMtnDisFire (int AxIndex)
		{
			if (EventMtnDis != null)
			{
				if (AutoRefresh.MainControl != null)
				{
					AutoRefresh.MainControl.Invoke (EventMtnDis, new object[] { AxIndex, new System.EventArgs() } ) ;
				}
				else
				{
					EventMtnDis(AxIndex, new System.EventArgs()) ;
				}
			}
		}
		private static void EventAxisLockFire (int AxIndex)
		{
			if (EventAxisLock != null)
			{
				if (AutoRefresh.MainControl != null)
				{
					AutoRefresh.MainControl.Invoke (EventAxisLock, new object[] { AxIndex, new System.EventArgs() } ) ;
				}
				else
				{
					EventAxisLock(AxIndex, new System.EventArgs()) ;
				}
			}
		}
		private static void EventAxisDiamFire (int AxIndex)
		{
			if (EventAxisDiam != null)
			{
				if (AutoRefresh.MainControl != null)
				{
					AutoRefresh.MainControl.Invoke (EventAxisDiam, new object[] { AxIndex, new System.EventArgs() } ) ;
				}
				else
				{
					EventAxisDiam(AxIndex, new System.EventArgs()) ;
				}
			}
		}
		private static void EventVisibleFire (int AxIndex)
		{
			if (EventVisible != null)
			{
				if (AutoRefresh.MainControl != null)
				{
					AutoRefresh.MainControl.Invoke (EventVisible, new object[] { AxIndex, new System.EventArgs() } ) ;
				}
				else
				{
					EventVisible(AxIndex, new System.EventArgs()) ;
				}
			}
		}


		#endregion


		#region static methods

		/// <summary>
		/// initial check for visibillity [NC-DLL - InitParameter]
		/// </summary>
		public static void Init ()
		{
			// For a used axis both arrays get Visible true, so the first RefreshAx raises no
			// visibility event unless the read value differs. For an unused axis AxDataOld keeps
			// its default.
			for (Int32 i = 0 ; i < Direct.Config.NumberOfAxes ; i++)
			{
				if ( Params.ArrayAxisUsed[i] )
				{
					AxData[i].Visible=true;
					AxDataOld[i].Visible=true;
				}
				else
				{
					AxData[i].Visible=false;
				}
			}
		}

		/// <summary>
		/// Refresh the instance of AxData for each axis
		/// </summary>
		public static void RefreshAx()
		{
			// One local struct is reused for every axis and passed by ref. Each GetAxData call
			// therefore starts with the previous axis's data in it.
			Direct.Measure.Axes.tAxData _axData = new Direct.Measure.Axes.tAxData() ;

			#region HMIClientMode dependency 

			for (Int32 Axis = 0 ; Axis < Direct.Config.NumberOfAxes ; Axis++)
			{
				// The && short-circuits, so GetAxData is never called for unused axes. A nonzero
				// result counts as success. On failure AxData[Axis] keeps its old value and no
				// event fires for that axis.
				if ( Params.ArrayAxisUsed[Axis] && System.Convert.ToBoolean(Direct.Measure.Axes.GetAxData(ref _axData, Axis)) )  // is axis in use
				{
					AxData[Axis] = (Direct.Measure.Axes.tAxData) _axData ;
				#endregion

					#region events

					//EVENT-refOk
					if ( AxData[Axis].RefOk!=AxDataOld[Axis].RefOk )
					{
						// The shadow value is updated before the event fires, so a handler that
						// triggers another refresh does not see the same change again.
						AxDataOld[Axis].RefOk = AxData[Axis].RefOk ;
						EventRefOkFire (Axis) ;
					}
					//EVENT-status
					if ( ( AxData[Axis].Status!=AxDataOld[Axis].Status )||( AxData[Axis].Visible!=AxDataOld[Axis].Visible ) )
					{
						// A change in Visible also raises the status event, with the visibility
						// event first. For example, Visible going from true to false with the same
						// Status gives EventVisible and then EventStatus.
						AxDataOld[Axis].Status = AxData[Axis].Status ;
						if ( AxData[Axis].Visible!=AxDataOld[Axis].Visible )
						{
							AxDataOld[Axis].Visible = AxData[Axis].Visible ;
							EventVisibleFire (Axis) ;
						}
						EventStatusFire (Axis) ;
					}
					//EVENT-mtnDis
					if ( AxData[Axis].MtnDis!=AxDataOld[Axis].MtnDis )
					{
						AxDataOld[Axis].MtnDis = AxData[Axis].MtnDis ;
						EventMtnDisFire (Axis) ;
					}
					//EVENT-axisLock
					if ( AxData[Axis].Lock!=AxDataOld[Axis].Lock )
					{
						AxDataOld[Axis].Lock = AxData[Axis].Lock ;
						EventAxisLockFire (Axis) ;
					}
					// EVENT-axisDiam
					if ( AxData[Axis].Diam!=AxDataOld[Axis].Diam )
					{
						AxDataOld[Axis].Diam = AxData[Axis].Diam ;
						EventAxisDiamFire (Axis) ;
					}

					#region Save AxPos related to MM-class

					// Only a false-to-true edge raises the event. A steady true or a change from
					// true to false raises nothing.
					if (AxData[Axis].NeedSave && !AxDataOld[Axis].NeedSave) 
					{
						EventAxNeedSaveFire(true, Axis);
					}
					// The shadow is updated on every read, so after NeedSave drops back to false,
					// the next rise raises the event again.
					AxDataOld[Axis].NeedSave = AxData[Axis].NeedSave;

					#endregion
					#endregion

				}
			}
			#region events


			// This event is raised once per call after the loop, even when no axis was read
			// successfully.
			if (EventAxData != null)
			{
				if(AutoRefresh.MainControl != null)
				{
					AutoRefresh.MainControl.Invoke (EventAxData, new object[] {AxData});
				}
				else
				{
					EventAxData.Invoke(AxData);
				}
			}
			#endregion 
		}

		#endregion
	}
}
