using System;
using System.Threading;
using BridaLio.DeviceManagement;
using Logging;

namespace BridaLio
{
	public partial class slControlDevice : slControlNetDeviceBase, System.ComponentModel.INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
	{
		/*
		 * 
		 * **/
		private bool RefreshDevicePropertiesInternal(DeviceProperties properties, bool force, bool includeHashCheckUpdates, out DeviceProperties refreshedProperties)
		{
			refreshedProperties = DeviceProperties.None;

			if (disposed) return false;

			// The fail budget is shared by all call items in one run, so NoReply and Invalid
			// results from different calls add up toward the abort.
			int syncRefreshReplyFailCountRemainingBeforeAbort = MaxSyncPropertyRefreshRequestFailCountBeforeAbort;

			// Runs are serialized per device; the lock is held across all blocking request round
			// trips, so a parallel refresh waits for the whole sequence.
			lock (deviceRefreshSyncLock)
			{
				// Must pair with EndRefreshProperties in the finally block; otherwise the notify
				// counter stays raised and change notifications are held back for good.
				BeginRefreshProperties();

				try
				{
					//Get list of properties to refresh
					DeviceProperties toRefresh = properties;

					//Clear load state of the requested properties if "force" is set
					if (force)
					{
						ClearDataLoadStateFlags(toRefresh);
					}
					else
					{
						//Remove all already loaded properties from list
						toRefresh &= ~LoadedProperties;
					}

					//Check if Device is online
					if (!IsOnline)
					{
						// The offline return is inside the try, so held notifications are still
						// flushed, but with force set the load flags have already been cleared at
						// this point.
						return false;
					}


					//Remove lot of properties again if device is not activated
					if (!IsActivated)
					{
						//refresh pivot device
						toRefresh |= DeviceProperties.DeviceStatus;
					}
					else
					{
						//Special workarround to "reboot" and check if "hashes are valid" when properties not yet read in (e.g. after ProjectLoad)
						if (!StaticDataLoaded && properties != DeviceProperties.DeviceStatus)
						{
							// The & binds before the |, so StaticDataMin is added even if the
							// device does not report it as supported.
							toRefresh |= DeviceProperties.StaticCombiFull & SupportedProperties | DeviceProperties.StaticDataMin;
						}
					}


					//If one of the "RTHashRequestHandler" properties should be called, check if all of them will be called..
					//Or check if they needed to be called.
					if ((toRefresh & DeviceProperties.ConfigHashes) == 0 && (SupportedProperties & DeviceProperties.ConfigHashes) == DeviceProperties.ConfigHashes)
					{
						// Hashes are only requested as a complete set, and only when the device
						// supports all of them and none is already queued.
						if (includeHashCheckUpdates || CheckIfHashesLoadRequired(toRefresh))
						{
							toRefresh |= DeviceProperties.ConfigHashes;
						}
					}

					bool allRequestsSuccessful = true;

					foreach (var callItem in PropertyRefreshCalls)
					{
						//If call item has flags property => send request 
						if ((toRefresh & callItem.DeviceProperties) > 0 && callItem.IsCallSupported(this))
						{
							//Check if property call is required
							if (!callItem.IsCallRequired(this))
							{
								Logging.Log.Debug("Call \"" + callItem.Name + "\" is not required for this device");
								// A call that is not required counts as refreshed and loaded, so
								// it cannot later trip the "not covered" check.
								refreshedProperties |= callItem.DeviceProperties;
								toRefresh &= ~callItem.DeviceProperties;
								SetDataLoadStateFlags(callItem.DeviceProperties);
							}
							else
							{ //Do a property query call => refresh here!

								// Each call item gets up to 3 sends, but only the Invalid case
								// retries; every other result reaches the break after the switch
								// and moves on to the next call item.
								for (int sendTryCount = 3; ;)
								{
									DeviceProperties returnedProperties;
									CallRefreshPropertyResult callResult = CallRefreshProperty(callItem, out returnedProperties);

									switch (callResult)
									{
										//Answer received properly => save it
										case CallRefreshPropertyResult.Successful:

											//Set returned data as loaded
											refreshedProperties |= returnedProperties;
											toRefresh &= ~returnedProperties;
											SetDataLoadStateFlags(returnedProperties);

											//If result is a device status response => check if we know more or something else than before => refresh missing stuff if necessary
											if ((returnedProperties & DeviceProperties.DeviceStatus) > 0 && !IsActivated)
											{
												//always "nicely" abort...
												allRequestsSuccessful &= (refreshedProperties & toRefresh) == toRefresh;
												// For a device that is not activated, the status
												// reply ends the run; the result is successful only
												// if nothing is left in toRefresh.
												goto EndPropertyRefreshing;
											}

											if ((returnedProperties & DeviceProperties.ConfigHashes) == DeviceProperties.ConfigHashes)
											{
												if (includeHashCheckUpdates)
												{
													// Hash changes can add properties mid-loop; only
													// call items later in PropertyRefreshCalls can still
													// pick them up.
													toRefresh |= CheckHashChangeUpdates() & ~refreshedProperties;
												}

												//Workaround hashes if hash dictionary does not contain entry
												var addHashesProps = CheckHashDictionaries(toRefresh);
												SetDataLoadStateFlags(addHashesProps);

												refreshedProperties |= addHashesProps;
												toRefresh &= ~addHashesProps;
											}

											break;


										//No reply -> Unsuccessful
										case CallRefreshPropertyResult.NoReply:
											allRequestsSuccessful = false;

											if (callItem.AbortOnError)
											{
												goto EndPropertyRefreshing;
											}
											else
											{
												if (syncRefreshReplyFailCountRemainingBeforeAbort <= 0)
												{
													Logging.Log.Debug(String.Format("Too many ({0}) failures (no replies) for this refresh call => Aborting", MaxSyncPropertyRefreshRequestFailCountBeforeAbort));
													goto EndPropertyRefreshing;
												}
												else
												{
													--syncRefreshReplyFailCountRemainingBeforeAbort;
												}
											}
											break;


										//Wrong response -> Stop if "only" one item is requested
										case CallRefreshPropertyResult.FailureResponse:
											// With FallbackOnError the flag is kept so a later
											// call item carrying the same property can load it
											// instead.
											if (!callItem.FallbackOnError)
											{
												toRefresh &= ~callItem.DeviceProperties; //clear flag; it won't be loaded
												allRequestsSuccessful = false;
											}
											//otherwise => just try next call type
											break;

										case CallRefreshPropertyResult.Invalid:
											allRequestsSuccessful = false;
											if (syncRefreshReplyFailCountRemainingBeforeAbort <= 0)
											{
												Logging.Log.Debug(String.Format("Too many ({0}) failures (invalid packages) for this refresh call => Aborting", MaxSyncPropertyRefreshRequestFailCountBeforeAbort));
												goto EndPropertyRefreshing;
											}
											--syncRefreshReplyFailCountRemainingBeforeAbort;
											// With sendTryCount starting at 3, an invalid reply is
											// resent twice; the third invalid reply gives up on
											// this item, and each one also uses up the shared
											// failure budget.
											if (--sendTryCount > 0)
											{
												Logging.Log.Debug("Invalid package received => Retry");
												continue;
											}

											Logging.Log.Debug("Invalid package received => Continue with next call");
											if (!callItem.FallbackOnError)
											{
												toRefresh &= ~callItem.DeviceProperties; //clear flag; it won't be loaded
											}
											break;
									}

									// Leaves the retry loop after any result that did not continue
									// above.
									break; //no retry, if successful
								}
							}

						}

					}

				// All early exits land here, so hash handling and the coverage check run even on
				// an aborted refresh.
				EndPropertyRefreshing:;


					if ((refreshedProperties & ConfigHashProperties.AllHashedProperties) > 0)
					{
						HandleLoadedHashProperties(refreshedProperties);
					}

					//Remove all refreshed properties from "to refresh"
					toRefresh &= ~refreshedProperties;

					//Handle non-yet handled properties 
					if (allRequestsSuccessful && (toRefresh & SupportedProperties) != 0)
					{
						// Logged only when every request succeeded, because after a failure
						// leftover properties are expected.
						Logging.Log.Critical("Some device properties are not covered: {0} !", toRefresh.ToString());
					}

					return allRequestsSuccessful;
				}
				finally
				{
					//Notify all pending (collected) device property value update notifications
					EndRefreshProperties();
				}
			}

		}
		/*
		 * Add a property refresh begin block so that property change notifications
		 * are collected and delayed until all blocks are ended
		 * **/
		private void BeginRefreshProperties()
		{
			Interlocked.Increment(ref propertyRefreshNotifyLockCounter);
		}

		/*
		 * Remove a property refresh "begin block" and send all collected and delayed notifcations if all
		 * delay block have been removed (there could be parallel delays!)
		 * **/
		private void EndRefreshProperties()
		{
			//Send all collected notifications and reset block when all refresh "blocks" were ended
			if (Interlocked.Decrement(ref propertyRefreshNotifyLockCounter) == 0)
			{
				string[] pendingNotificationsArray = null;
				// The handler is copied once, so subscribers added during the flush miss this
				// batch, and the pending list is cleared even when there are no subscribers.
				var propEventHandler = PropertyChanged;
				lock (propertyRefreshNotifcationLock)
				{
					if (propEventHandler != null)
					{
						if (propertyRefreshPendingNotifications.Count > 0)
						{
							pendingNotificationsArray = new string[propertyRefreshPendingNotifications.Count];
							propertyRefreshPendingNotifications.CopyTo(pendingNotificationsArray, 0, pendingNotificationsArray.Length);
						}
					}
					propertyRefreshPendingNotifications.Clear(); // remove all pending notifications
				}

				// Handlers are invoked outside the lock, so a handler that starts a new refresh
				// does not deadlock on propertyRefreshNotifcationLock.
				if (propEventHandler != null && pendingNotificationsArray != null)
				{
					foreach (string name in pendingNotificationsArray)
					{
						propEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
					}
				}
			}
		}

	}


}
