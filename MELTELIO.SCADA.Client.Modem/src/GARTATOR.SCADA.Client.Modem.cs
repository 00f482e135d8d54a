using System;
using System.Runtime.InteropServices;

namespace MELTELIO
{
	namespace SCADA
	{
		namespace Client
		{
			namespace Modem
			{
                #region Class modemClient

                ///<summary>Stellt ein Client dar, welches sich mit einem Server über ein Modem (TAPI) verbinden kann.</summary>
                public class modemClient : IDisposable
				{

					#region <Structs and Enums>

					/// <summary>
					/// Byte codes held in bState. Close acts only on connected (2) and connecting
					/// (1).
					/// </summary>
					public class state
					{

						///<summary>Zeigt an, dass man nicht verbunden ist.</summary>
						public static byte bDisconnected = 0;

						///<summary>Zeigt an, dass man versucht eine Verbindung aufzubauen. Man kann keine Datentüber den Stream senden.</summary>
						public static byte bConnecting = 1;

						///<summary>Zeigt an, dass man verbunden ist. Es können Daten gesendet und empfangen werden.</summary>
						public static byte bConnected = 2;

						///<summary>Zeigt an, dass man versucht die Verbindung zubeenden. Man kann keine Datentüber den Stream senden.</summary>
						public static byte bDisConnecting = 3;

					}
					

					#endregion


					#region <Private Variablen>

					///<summary>Zustand in dem sich das LineObjekt befindet</summary>
					private byte bState;
					
					///<summary>Anwendungshandle</summary>
					private uint hLineApp;
					
					///<summary>Ereignishandle</summary>
					unsafe private void *hEvent;
					
					///<summary>Anzahl der TAPI - Geräte</summary>
					private uint dwNumDevs;
					
					///<summary>Höchste TAPI Version</summary>
					private uint dwHighestTapiVersion;

					///<summary>Leitung Handle.</summary>
					private uint hLine;

					///<summary>Anruf Handle.</summary>
					private uint hCall;

					///<summary>Stream über den Daten zu einen Server übertragen werden können.</summary>
					private modemStream pstrModemStream;

					///<summary>Maximale Wartezeit um auf eine Verbindung zu warten</summary>
					private uint lConnectTimeout;

					///<summary>Zeigt an, ob der Verbindungsaufbau abgebrochen wurde</summary>
					private bool oConnectingCanceled;

					#endregion


					#region <VS-Designer>

					#region <Private Methoden>

					///<summary>Shutdown -> beendet die Benutzung der TAPI Leitung</summary>
					private void Shutdown()
					{
                        uint lResult = (uint)NativeMethods.lineShutdown(hLineApp);

						// Zero means the shutdown succeeded; any other result is put into the
						// message.
						if(lResult != 0)
						{
							throw new modemClient.tapiException("The line can not be shut down. " + lResult);
						}
					}

					#endregion



					#region <Public Properties>

					public modemStream GetStream()
					{
						return this.pstrModemStream;
					}

					#endregion


					public uint GetConnectTimeout()
					{
						return this.lConnectTimeout;
					}

					/// <summary>
					/// Stored as given, with no range check; zero is accepted.
					/// </summary>
					public void SetConnectTimeout(uint lConnectTimeout)
					{
						this.lConnectTimeout = lConnectTimeout;
					}

					#endregion



					/// <summary>Trennt die Verbindung mit dem entfernten Computer und gibt die Modem Ressource frei.</summary>
					/// <exception cref="modemClient.closeException">Das Ereignis kann nicht gesetzt oder die Leitung kann nicht geschlossen werden.</exception>
					unsafe public void Close()
					{
						int iResult;

						// if the connection is established or being established
						if(this.bState == modemClient.state.bConnected || this.bState == modemClient.state.bConnecting)
						{
                            // The state leaves connected or connecting before any step that can
                            // throw. If a later step throws, it stays at disconnecting, and a
                            // second Close then does nothing, since only connected and connecting
                            // are handled.
                            bState = modemClient.state.bDisConnecting;

							// Raised before the event is signalled, so the flag already reads true
							// once the event is set.
							this.oConnectingCanceled = true;

                            //Try to set the event, if it failed -> exception
                            if (NativeMethods.SetEvent(hEvent) == 0)
							{
								throw new modemClient.closeException("The event can not be set.");
							}

							//Close the Stream which can throw an exception
                            pstrModemStream.Close();

							// drop the call
                            NativeMethods.lineDrop(hCall, null, 0);

							// close the line
                            iResult = NativeMethods.lineClose(hLine);
							
							// Zero means the line closed; any other value is the returned error
							// code, appended to the message.
							if(iResult != 0)
							{
								throw new modemClient.closeException("The line can not be closed. " +  iResult);
							}
                            // Reached only when every step above has succeeded.
                            bState = modemClient.state.bDisconnected;
						}
					}

					
					#region <Exceptions>
					public class stateException : ApplicationException
					{
						public stateException(string strErrorMessage):base(strErrorMessage){}
						public stateException():base(){}
					}

					public class tapiException : ApplicationException
					{
						public tapiException(string strErrorMessage):base(strErrorMessage){}
						public tapiException():base(){}
					}

					public class connectException : ApplicationException
					{
						public connectException(string strErrorMessage):base(strErrorMessage){}
						public connectException():base(){}
					}

					public class closeException : ApplicationException
					{
						public closeException(string strErrorMessage):base(strErrorMessage){}
						public closeException():base(){}
					}

					#endregion

					#region IDisposable Member

					/// <summary>
					/// Only the disposing path shuts the line down; with false nothing happens. No
					/// call is dropped and no line is closed here, so Close belongs before Dispose
					/// while a call is open.
					/// </summary>
					protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
					{
						if ( disposing )
						{
							this.Shutdown( );
						}
					}


					public void Dispose()
					{
						this.Dispose( true );
						System.GC.SuppressFinalize( this );
					}

					#endregion
				}
                #endregion
			}
		}
	}
}
