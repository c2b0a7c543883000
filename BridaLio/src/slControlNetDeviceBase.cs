/*
 * Base class for a networked device that talks through an IOHub: it sends request commands, waits
 * for the matching replies and adjusts its reply timeout to the round-trip times it measures. A
 * request goes through SendCommand into SendCommandInternal. That method takes a per-device send
 * token, creates one AsyncWaitListItem and resends up to the retry count. Meanwhile
 * IOHub_PackageReceived gives each incoming package from this device's address to the waiting
 * items and passes unclaimed ones to ProcessReceivedCommand. Matched replies update the reply-time
 * estimate, the per-device statistics, a timed reply history and the network-quality moving
 * average, and static counters collect request statistics across all devices.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Logging;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils.Statistics;

namespace BridaLio
{
	public abstract class slControlNetDeviceBase : IDisposable
	{
		// DEFAULT_RETRY_COUNT = 0 results in no requests at all!!
		public const byte DEFAULT_RETRY_COUNT = 3;
		
		/// <summary>
		/// Timeouts in milliseconds. SENDTOKEN_TIMEOUT limits the wait for the send token and
		/// INIT_PACKAGE_TIMEOUT is the starting reply-time estimate. The min/max values clamp the
		/// computed timeout, TIMEOUT_FLASH_DELAY is added for flash-delay requests, and
		/// LATE_PACKAGE_WAIT_TIMEOUT is how long a failed request keeps absorbing late replies.
		/// </summary>
		protected const int SENDTOKEN_TIMEOUT = 10000;
		protected const int INIT_PACKAGE_TIMEOUT = 1600;
		protected const int DEFAULT_MIN_PACKAGE_TIMEOUT = 100;
		protected const int DEFAULT_MAX_PACKAGE_TIMEOUT = 3000;
		protected const int TIMEOUT_FLASH_DELAY = 5000;
		protected const long LATE_PACKAGE_WAIT_TIMEOUT = 16000;

		/// <summary>
		/// Weights for the moving estimate in UpdateDynamicPackageReplyTime. The new sample gets
		/// this share and the old estimate gets the rest, so 0.06 moves slowly down while 0.6 and
		/// 0.8 follow slower replies quickly.
		/// </summary>
		protected const double DYN_DOWN_REPLY_TIME_ADAPTION_RATE = 0.06D;
		protected const double DYN_UP_REPLY_TIME_ADAPTION_RATE = 0.6D;
		protected const double DYN_LATE_REPLY_TIME_ADAPTION_RATE = 0.8D;
		/// <summary>
		/// Multiplies the reply-time estimate to get the timeout; it is the initial value of
		/// PackageReplyTimeoutFactor.
		/// </summary>
		protected const double TIMEOUT_AVG_REPLY_INCREASE_FACTOR = 1.8D;

		protected const int DEFAULT_NET_QUALITY_SAMPLE_COUNT = 20;

		/// <summary>
		/// Reply history holds at most 100 samples, and samples older than two minutes are dropped
		/// before the standard deviation is computed.
		/// </summary>
		protected const int MAX_REPLYTIME_HISTORY_PACKAGE_COUNT = 100;
		protected const int MAX_REPLYTIME_HISTORY_TIME = 2 * 60 * 1000;

		/// <summary>
		/// Each device's field initializer reads this value, so a new value only sizes the quality
		/// buffers of devices constructed afterwards. Zero or negative values throw.
		/// </summary>
		public static int NetQualitySampleCount
		{
			get
			{
				return netQualitySampleCount;
			}

			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("NetQualitySampleCount");
				}

				netQualitySampleCount = value;
			}
		}
		private static int netQualitySampleCount = DEFAULT_NET_QUALITY_SAMPLE_COUNT;

		/// <summary>
		/// In Milliseconds.
		/// Changing this value affects all <see cref="slControlNetDeviceBase"/>  devices.
		/// </summary>
		public static int MinPackageTimeout
		{
			get
			{
				return minPackageTimeout;
			}

			// Keeps min at or below max by raising max: with max 3000, setting 5000 makes both
			// 5000. Values of 10 or less throw.
			set
			{
				if (value <= 10)
				{
					throw new ArgumentOutOfRangeException("MinPackageTimeout");
				}

				if (value > maxPackageTimeout)
				{
					maxPackageTimeout = value;
				}

				minPackageTimeout = value;
			}
		}
		private static int minPackageTimeout = DEFAULT_MIN_PACKAGE_TIMEOUT;

		/// <summary>
		/// In Milliseconds.
		/// Changing this value affects all <see cref="slControlNetDeviceBase"/>  devices.
		/// </summary>
		public static int MaxPackageTimeout
		{
			get
			{
				return maxPackageTimeout;
			}

			// Mirrors MinPackageTimeout: a value below the current minimum lowers the minimum too,
			// so min never exceeds max.
			set
			{
				if (value <= 10)
				{
					throw new ArgumentOutOfRangeException("MaxPackageTimeout");
				}

				if (value < minPackageTimeout)
				{
					minPackageTimeout = value;
				}

				maxPackageTimeout = value;
			}
		}
		private static int maxPackageTimeout = DEFAULT_MAX_PACKAGE_TIMEOUT;

		/// <summary>
		/// Returns the current id and then increments it under syncObj, so concurrent callers never
		/// get the same value from one increment.
		/// </summary>
		private byte GetNextPackageId()
		{
			lock (syncObj)
			{
				return nextPackageId++;
			}
		}

		/// <summary>
		/// Gets the address.
		/// </summary>
		public uint Address { get; private set; }

		/// <summary>
		/// Is this the local device? Only valid if the device has already been added to a hub.
		/// </summary>
		/// <value><c>true</c> if this is the local device; otherwise, <c>false</c>.</value>
		public bool IsLocalDevice
		{
			// True only for this one fixed address; GetDynamicPackageTimeout adds no hop allowance
			// for it.
			get
			{
				return (Address == 0xF0000001u);
			}
		}

		/// <summary>
		/// Gets the hub.
		/// </summary>
		public IOHub IOHub
		{
			get
			{
				return ioHub;
			}

			// Moves the receive callback from the old hub to the new one and registers it for
			// Address. Assigning the same hub does nothing.
			private set
			{
				if (ioHub != value)
				{
					if (ioHub != null)
					{
						ioHub.UnregisterCommandReceiver(IOHub_PackageReceived);
					}

					ioHub = value;

					if (ioHub != null)
					{
						ioHub.RegisterCommandReceiver(IOHub_PackageReceived, Address, uint.MaxValue);
					}
				}
			}
		}
		private IOHub ioHub;
		private object syncObj = new object();
		private byte nextPackageId;
		/// <summary>
		/// Pending AsyncWaitListItem entries, one per request that is still waiting or absorbing
		/// late replies. The list object itself is the lock for every access.
		/// </summary>
		private LinkedList<AsyncWaitListItem> asyncWaitList = new LinkedList<AsyncWaitListItem>();
		
		/// <summary>
		/// Allows one request at a time per device; TryAquireSendToken takes it and
		/// ReleaseSendToken gives it back.
		/// </summary>
		private SemaphoreSlim sendTokenLock = new SemaphoreSlim(initialCount: 1, maxCount: 1);
		private object dynTimeoutCalcLock = new object();
		/// <summary>
		/// Smoothed round-trip estimate in milliseconds, guarded by dynTimeoutCalcLock. The timeout
		/// is this value times PackageReplyTimeoutFactor.
		/// </summary>
		private int dynPackageReplyTime = INIT_PACKAGE_TIMEOUT;
		
		/// <summary>
		/// The package id of the package that was received most recently.
		/// Used to prevent the double processing of UvwLiveData
		/// </summary>
		private byte? lastReceivedPackageId;
		/// <summary>
		/// Paired with lastReceivedPackageId: a package is skipped only when both values match the
		/// previous package.
		/// </summary>
		private CommandId? lastReceivedCommandId;
		
		/// <summary>
		/// Indicates if a request is pending and has been sent, but no reply has been received yet.
		/// </summary>
		public bool HasPendingRequests
		{
			get
			{
				lock (asyncWaitList)
				{
					return asyncWaitList.Count > 0;
				}
			}
		}
		/// <summary>
		/// Holds quality samples from 0 to 100 added by NotifyRequestResult; NetworkQuality floors
		/// their average.
		/// </summary>
		protected MovingAverage netQualityBuffer = new MovingAverage(NetQualitySampleCount);

		// Indicates how many hops away a response packet came from (255 = no response packet received so far).
		protected byte replyTTL = 255;
		
		/// <summary>
		/// Starts at int.MaxValue so the first real sample always becomes the minimum.
		/// </summary>
		private int curMinPackageReplyTime = int.MaxValue;
		private int totalMinPackageReplyTime = int.MaxValue;
		
		/// <summary>
		/// Timed reply samples, newest on top. They are used only for the standard deviation in
		/// GetNetStatistics.
		/// </summary>
		private Stack<PackageReplyHistoryItem> packageReplyHistory = new Stack<PackageReplyHistoryItem>(MAX_REPLYTIME_HISTORY_PACKAGE_COUNT);
		private object packageReplyHistoryLock = new object();
		private byte defaultPackageRetryCount = DEFAULT_RETRY_COUNT;
		private double packageReplyTimeoutFactor = TIMEOUT_AVG_REPLY_INCREASE_FACTOR;
		
		/// <summary>
		/// Returns 100 until the first sample arrives, then the floored average: samples 100 and 46
		/// give 73.
		/// </summary>
		public byte NetworkQuality
		{
			get
			{
				if (netQualityBuffer.SampleCount > 0)
				{
					return (byte)Math.Floor(netQualityBuffer.Average);
				}

				return 100;
			}
		}

		/// <summary>
		/// Retry count used by SendCommand(Command). Each retry sends a new package and waits one
		/// full timeout.
		/// </summary>
		public byte DefaultPackageRetryCount
		{
			get
			{
				return defaultPackageRetryCount;
			}

			set
			{
				defaultPackageRetryCount = value;
			}
		}

		/// <summary>
		/// Has no range check, so only the clamps in GetDynamicPackageTimeout bound the resulting
		/// timeout.
		/// </summary>
		public double PackageReplyTimeoutFactor
		{
			get
			{
				return packageReplyTimeoutFactor;
			}

			set
			{
				packageReplyTimeoutFactor = value;
			}
		}

		/// <summary>
		/// Address is assigned first because the IOHub setter registers the receive callback for
		/// that address.
		/// </summary>
		protected slControlNetDeviceBase(uint address, IOHub hub)
		{
			// ReSharper disable once DoNotCallOverridableMethodsInConstructor
			Address = address;
			IOHub = hub;
		}

		/// <summary>
		/// Disposes every entry whose late-reply wait has run out. It iterates a copy because
		/// Dispose removes the entry from this same list; taking the lock again is allowed because
		/// the lock is re-entrant.
		/// </summary>
		private void CleanAsyncWaitList()
		{
			lock (asyncWaitList)
			{
				foreach (var item in asyncWaitList.ToArray())
				{
					if (item.LateWaitElapsed)
					{
						item.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Receive callback from the hub. Packages from other sources are dropped, and so is a
		/// repeat of the last package and command id. After that, the first waiting item that
		/// claims the reply consumes it, and only unclaimed commands reach ProcessReceivedCommand.
		/// </summary>
		private void IOHub_PackageReceived(IOHub sender, Package package, Command cmd)
		{
			if (package.SourceAddress != Address)
			{
				return;
			}
			
			// Only ignore the new command if both the packageId and CommandId are the same.
			// The uvw hub may send a zero-payload-data packet containing the same uvw positions
			// as a previous uvw packet, only that the source has changed to 0x0. In this case, we don't
			// want to ignore the command but process it instead.
			if (package.PackageId == (lastReceivedPackageId ?? -1) && cmd.Id == lastReceivedCommandId)
			{
				return;
			}
			
			lastReceivedCommandId = cmd.Id;
			lastReceivedPackageId = package.PackageId;

			var commandWasExpected = false;
			lock (asyncWaitList)
			{
				// Stops at the first match, so one reply completes only one request. Items in
				// their late wait also match, which keeps late replies out of
				// ProcessReceivedCommand.
				foreach (var expectedCommand in asyncWaitList)
				{
					if (expectedCommand.CheckAndNotify(package, cmd))
					{
						commandWasExpected = true;
						break;
					}
				}
			}

			// Runs after dispatch, so an item whose late wait has just run out can still take this
			// reply.
			CleanAsyncWaitList();

			if (!commandWasExpected)
			{
				ProcessReceivedCommand(cmd);
			}
		}

		/// <summary>
		/// Hook for subclasses. It gets unclaimed commands on the hub's callback, and it gets
		/// matched replies on the sending thread through SendCommand.
		/// </summary>
		protected virtual void ProcessReceivedCommand(Command cmd)
		{
		}

		private void SendCommandInternal(Command cmd, uint destinationAddress)
		{
			Package pkg = new Package(cmd);
			pkg.DestinationAddress = destinationAddress;
			ioHub.SendPackage(pkg);
		}

		/// <summary>
		/// Sends a request to the device and returns the received response.
		/// Blocks until the response has been received.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <exception cref="ArgumentNullException">request</exception>
		/// <exception cref="ArgumentException">
		/// </exception>
		/// <returns>The response from the device addressed.</returns>
		internal Command SendCommand(Command request)
		{
			// Takes the timeout from the current estimate and adds the flash delay when the
			// request needs it.
			return SendCommand(request, GetDynamicPackageTimeout(request.HasFlashDelay), defaultPackageRetryCount);
		}

		protected Command SendCommand(Command request, int retryCount)
		{
			return SendCommand(request, GetDynamicPackageTimeout(request.HasFlashDelay), retryCount);
		}

		protected Command SendCommand(Command request, TimeSpan timeout, int retryCount)
		{
			return SendCommand(request, (int)timeout.TotalMilliseconds, retryCount);
		}

		/// <summary>
		/// Forwards a non-null reply to ProcessReceivedCommand, because the receive callback does
		/// not pass on replies that a waiting item has claimed.
		/// </summary>
		protected Command SendCommand(Command request, int timeout, int retryCount)
		{
			var response = SendCommandInternal(request, timeout, retryCount);
			if (response != null)
			{
				ProcessReceivedCommand(response);
			}
			return response;
		}
		
		/// <summary>
		/// Returns the reply or null. It validates the request, takes the send token, then sends
		/// and waits up to retryCount times with one AsyncWaitListItem, recording the total elapsed
		/// time on success. On failure the item stays registered for late replies and a debug line
		/// is logged. With retryCount 0 nothing is sent and the request counts as failed.
		/// </summary>
		private Command SendCommandInternal(Command request, int timeout, int retryCount)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}

			if (request.ResponseCommandType == null)
			{
				throw new ArgumentException(
					"The given request type has no defined response type. " +
					"Use the \"SendCommand()\" method to send commands with no reply (e.g. Broadcasts) or unknown command types.", "request");
			}
			
			// Clears expired late waits first so they do not linger in the list this request
			// joins.
			CleanAsyncWaitList();

			if (TryAquireSendToken())
			{
				try
				{
					AsyncWaitListItem waitItem = null;
					try
					{
						waitItem = new AsyncWaitListItem(this, request, asyncWaitList);

						Stopwatch sw = new Stopwatch();
						sw.Start();
						for (int curRetry = 0; curRetry < retryCount; curRetry++)
						{
							// Dispose may run while this loop is retrying; the request then stops
							// without sending again.
							if (disposed) return null;
							if (waitItem.SendAndWait(ioHub, timeout))
							{
								sw.Stop();
								// The elapsed time covers all attempts, and curRetry is the
								// zero-based attempt that got the reply.
								NotifyRequestResult(true, (int)sw.ElapsedMilliseconds, curRetry, retryCount);
								return waitItem.replyCommand;
							}
						}

						// Keeps the item registered for LATE_PACKAGE_WAIT_TIMEOUT so replies to
						// earlier attempts are still consumed. Clearing the variable keeps the
						// finally block from disposing it, whereas on success the finally block
						// does dispose it.
						waitItem.StartLatePackageWait();
						waitItem = null;
					}
					finally
					{
						if (waitItem != null)
						{
							waitItem.Dispose();
						}
					}

					// Builds a message with the expected reply id, the address when it is
					// non-zero, and the device name when ToString returns one.
					StringBuilder sb = new StringBuilder();
					sb.Append(string.Format("No reply received (CMD ID: {0}", request.Id.GetResponseCommandId()));
					if (Address != 0)
					{
						sb.Append(string.Format(",  Address: 0x{0:X}", Address));
					}
					if (!string.IsNullOrWhiteSpace(ToString()))
					{
						sb.Append(string.Format(",  Name: {0}", this));
					}
					sb.Append(")");
					Log.Debug(sb.ToString());

					NotifyRequestResult(false, 0, retryCount, retryCount);

					return null;
				}
				finally
				{
					ReleaseSendToken();
				}
			}

			// The token wait timed out: this counts as a sent request and a token timeout, and
			// null is returned without sending anything.
			NotifyTokenTimeoutRequest();
			Log.Warning("Could not send command {0}: Tocken request timed out", request);
			return null;
		}

		/// <summary>
		/// Waits up to SENDTOKEN_TIMEOUT for the semaphore; a disposed device refuses at once.
		/// </summary>
		private bool TryAquireSendToken()
		{
			if (!disposed)
			{
				return sendTokenLock.Wait(SENDTOKEN_TIMEOUT);
			}
			Log.Warning("TryAquireSendToken(): Disposed! DeviceAddress = {0:X8}", Address);
			return false;
		}
		
		/// <summary>
		/// Skips the release after Dispose because the semaphore has been disposed. An exception
		/// from Release is logged instead of thrown.
		/// </summary>
		private void ReleaseSendToken()
		{
			if (!disposed)
			{
				try
				{
					sendTokenLock.Release();
				}
				catch (Exception)
				{
					Log.Warning("ReleaseSendToken(): Disposed! DeviceAddress = {0:X8}", Address);
				}
			}
			else
			{
				Log.Warning("ReleaseSendToken(): Disposed! DeviceAddress = {0:X8}", Address);
			}
		}
		
		/// <summary>
		/// Turns a request outcome into a quality sample and the global statistics. With
		/// maxRetryCount 3 a success on attempt 0 gives 20 + 80 = 100, attempt 1 gives 20 +
		/// floor(2/3 * 80) = 73 and attempt 2 gives 46. A failure adds 0.
		/// </summary>
		protected virtual void NotifyRequestResult(bool successful, int replyTime, int retryCount, int maxRetryCount)
		{
			if (successful)
			{
				// Add a quality sample with a value between 20 and 100, depending
				// on the retry count that the request needed.
				var sampleValue = DEFAULT_NET_QUALITY_SAMPLE_COUNT + (int)Math.Floor(((double)(maxRetryCount - retryCount) / (double)maxRetryCount) * (100 - DEFAULT_NET_QUALITY_SAMPLE_COUNT));
				netQualityBuffer.AddSample(sampleValue);
			}
			else
			{
				// Add a quality sample wtih a 0% value
				netQualityBuffer.AddSample(0);
			}
			
			NotifySentRequest(successful, replyTime);
		}

		/// <summary>
		/// Logs invalid or failure replies and returns true for those or for null, so callers can
		/// check the result with one test.
		/// </summary>
		protected internal static bool IsReplyNullOrFailure(Command cmd)
		{
			if (cmd != null)
			{
				if (cmd.IsInvalid)
				{
					Log.Warning("Invalid response received: {0}", cmd);
				}

				if (cmd.IsFailureResponse)
				{
					Log.Warning("Failure response received: {0}", cmd);
				}
			}

			return cmd == null ||  cmd.IsInvalidOrFailureResponse;
		}

		/// <summary>
		/// Folds a round-trip sample into the estimate and the cur/total counters. Starting from
		/// 1600 ms, a 400 ms reply gives 1600*0.94 + 400*0.06 = 1528. A 2000 ms reply, above the
		/// estimate but below the 2880 ms timeout, gives 1600*0.4 + 2000*0.6 = 1840. Non-positive
		/// samples are logged and ignored.
		/// </summary>
		private void UpdateDynamicPackageReplyTime(int packageReplyTime)
		{
			if (packageReplyTime <= 0)
			{
				Log.Critical("UpdateDynamicPackageReplyTime: packageReplyTime = {0}", packageReplyTime);
				return;
			}

			lock (dynTimeoutCalcLock)
			{
				curRecvPackageCount++;
				totalRecvPackageCount++;
				curPackageReplyTimeSum += packageReplyTime;
				totalPackageReplyTimeSum += packageReplyTime;

				// if we are far away from our estimate, we don't really trust the
				// currently measured packageReplyTime, due to internet or ethernet delays...
				double adaptRate = 0;
				// A reply slower than the current timeout counts as late. GetDynamicPackageTimeout
				// takes the same lock, which works because the lock is re-entrant.
				if (packageReplyTime > GetDynamicPackageTimeout(false))
				{
					curLatePackageCount++;
					totalLatePackageCount++;
					adaptRate = DYN_LATE_REPLY_TIME_ADAPTION_RATE;
				}
				else if (packageReplyTime > dynPackageReplyTime)
				{
					adaptRate = DYN_UP_REPLY_TIME_ADAPTION_RATE;
				}
				else
				{
					adaptRate = DYN_DOWN_REPLY_TIME_ADAPTION_RATE;
				}

				dynPackageReplyTime = (int)((dynPackageReplyTime * (1 - adaptRate)) + (packageReplyTime * adaptRate));

				if (packageReplyTime < curMinPackageReplyTime)
				{
					curMinPackageReplyTime = packageReplyTime;
				}

				if (packageReplyTime > curMaxPackageReplyTime)
				{
					curMaxPackageReplyTime = packageReplyTime;
				}

				if (packageReplyTime < totalMinPackageReplyTime)
				{
					totalMinPackageReplyTime = packageReplyTime;
				}

				if (packageReplyTime > totalMaxPackageReplyTime)
				{
					totalMaxPackageReplyTime = packageReplyTime;
				}
			}
		}

		/// <summary>
		/// Gets the dynamic timeout period in milliseconds.
		/// </summary>
		/// <param name="addFlashDelay">Add additional time which is needed for the led unit to flash.</param>
		/// <returns>The dynamic timeout in Milliseconds</returns>
		protected int GetDynamicPackageTimeout(bool addFlashDelay)
		{
			lock (dynTimeoutCalcLock)
			{
				var additionalTimeoutPerHop = 0;
				// For an slControlDevice that has seen a reply (255 means none yet), the hop count
				// is InitialReplyTTL minus the last reply TTL. With 8 and 6 there are 2 hops,
				// which raises the minimum by 100 ms and the maximum by 800 ms.
				if (!IsLocalDevice && this is slControlDevice && replyTTL < 255 && ((slControlDevice)this).InitialReplyTTL > 0)
				{
					additionalTimeoutPerHop = ((slControlDevice)this).InitialReplyTTL - replyTTL;
					if (additionalTimeoutPerHop < 0)
					{
						Log.Error("GetDynamicPackageTimeout: Unexpected negative ({0}) hop count! replyTTL={1} InitialReplyTTL={2} DeviceId = {3}", additionalTimeoutPerHop, replyTTL, ((slControlDevice)this).InitialReplyTTL, Address);
						additionalTimeoutPerHop = 0;
					}
				}
				
				var minDeviceTimeout = MinPackageTimeout + (additionalTimeoutPerHop * 50);
				var maxDeviceTimeout = MaxPackageTimeout + (additionalTimeoutPerHop * 400);

				// The estimate times the factor, then clamped. At start 1600 * 1.8 = 2880 ms lies
				// within 100..3000, while an estimate of 2000 gives 3600, cut to 3000 with no
				// hops. The flash delay is added after clamping.
				var timeout = (int)(dynPackageReplyTime * PackageReplyTimeoutFactor);

				if (timeout < minDeviceTimeout)
				{
					timeout = minDeviceTimeout;
				}

				if (timeout > maxDeviceTimeout)
				{
					timeout = maxDeviceTimeout;
				}
				
				if (addFlashDelay)
				{
					timeout += TIMEOUT_FLASH_DELAY;
				}

				return timeout;
			}
		}

		/// <summary>
		/// Re-registers the callback so the hub delivers packages for the new address.
		/// </summary>
		protected void ChangeAddress(uint newAddress)
		{
			if (Address != newAddress)
			{
				Address = newAddress;
				
				if (ioHub != null)
				{
					ioHub.UnregisterCommandReceiver(IOHub_PackageReceived);
					ioHub.RegisterCommandReceiver(IOHub_PackageReceived, Address, uint.MaxValue);
				}
			}
		}

		/// <summary>
		/// When the history is full it keeps the newest 99 items. Take reads from the top, and
		/// Reverse restores the order the Stack constructor needs to put the newest item back on
		/// top.
		/// </summary>
		private void AddReplyHistorySample(int packageReplyTime)
		{
			lock (packageReplyHistoryLock)
			{
				if (packageReplyHistory.Count >= MAX_REPLYTIME_HISTORY_PACKAGE_COUNT)
				{
					packageReplyHistory = new Stack<PackageReplyHistoryItem>(packageReplyHistory.Take(MAX_REPLYTIME_HISTORY_PACKAGE_COUNT - 1).Reverse().ToArray());
				}

				PackageReplyHistoryItem item;
				item.ReplyTime = packageReplyTime;
				item.ItemTimeStamp = Stopwatch.GetTimestamp();
				packageReplyHistory.Push(item);
			}
		}

		/// <summary>
		/// Keeps samples younger than MAX_REPLYTIME_HISTORY_TIME, converting Stopwatch ticks to
		/// milliseconds, and rebuilds the stack in the same order.
		/// </summary>
		private void ClearReplyHistoryOldItems()
		{
			lock (packageReplyHistoryLock)
			{
				var now = Stopwatch.GetTimestamp();
				var kept = packageReplyHistory.Where(item => (int)(((now - item.ItemTimeStamp) * 1000) / Stopwatch.Frequency) < MAX_REPLYTIME_HISTORY_TIME).Reverse().ToArray();
				packageReplyHistory = new Stack<PackageReplyHistoryItem>(kept);
			}
		}

		/// <summary>
		/// Population standard deviation in ms of recent reply times, computed after old samples
		/// are dropped. Returns -1 when empty and 0 for a single sample; for example, 100 and 300
		/// give a mean of 200, a variance of 10000 and a result of 100.
		/// </summary>
		private int CalcReplyHistoryStandardDeviation()
		{
			lock (packageReplyHistoryLock)
			{
				ClearReplyHistoryOldItems();
				var n = packageReplyHistory.Count;
				if (n == 0)
				{
					return -1;
				}

				if (n == 1)
				{
					return 0;
				}

				double avg = 0;
				foreach (var item in packageReplyHistory)
				{
					avg += item.ReplyTime;
				}
				avg = avg / n;

				double deviationSum = 0;
				foreach (var item in packageReplyHistory)
				{
					var diff = (item.ReplyTime - avg);
					deviationSum += (diff * diff);
				}
				
				return (int)Math.Round(Math.Sqrt(deviationSum / n));
			}
		}

		/// <summary>
		/// Resets only the estimate; the counters and the history keep their values.
		/// </summary>
		public void ResetDynReplyTimeout(int timeout = INIT_PACKAGE_TIMEOUT)
		{
			lock (dynTimeoutCalcLock)
			{
				dynPackageReplyTime = timeout;
			}
		}

		protected void ResetNetQuality()
		{
			netQualityBuffer.Reset();
		}

		/// <summary>
		/// Sets disposed first so running and new requests stop, then unhooks from the hub. It then
		/// disposes all wait items, which signals any waiting thread, and finally disposes the
		/// semaphore.
		/// </summary>
		public virtual void Dispose()
		{
			if (disposed)
			{
				return;
			}

			disposed = true;

			if (ioHub != null)
			{
				ioHub.UnregisterCommandReceiver(IOHub_PackageReceived);
			}
			
			if (asyncWaitList != null)
			{
				foreach (var entry in asyncWaitList.ToArray())
				{
					entry.Dispose();
				}
				asyncWaitList.Clear();
			}
			sendTokenLock.Dispose();
		}
		
		/// <summary>
		/// Per-device snapshot from GetNetStatistics. Cur fields cover the time since the last
		/// reset, and Total fields cover the device's lifetime.
		/// </summary>
		public struct NetStatistics
		{
			public int DynPackageReplyTime;
			public byte ReplyTTL;
			public int PackageReplyTimeDeviation;
			public double NetQuality;
			public int CurMinPackageReplyTime;
			public int CurMaxPackageReplyTime;
			public int CurRecvPackageCount;
			public int CurSentPackageCount;
			public int CurLatePackageCount;
			public long CurPackageReplyTimeSum;
			public int TotalMinPackageReplyTime;
			public int TotalMaxPackageReplyTime;
			public int TotalRecvPackageCount;
			public int TotalSentPackageCount;
			public int TotalLatePackageCount;
			public long TotalPackageReplyTimeSum;

			/// <summary>
			/// Integer mean in ms, 0 when nothing has been received.
			/// </summary>
			public int CurAvgPackageReplyTime
			{
				get
				{
					if (CurRecvPackageCount != 0)
					{
						return (int)(CurPackageReplyTimeSum / CurRecvPackageCount);
					}

					return 0;
				}
			}

			public int TotalAvgPackageReplyTime
			{
				get
				{
					if (TotalRecvPackageCount != 0)
					{
						return (int)(TotalPackageReplyTimeSum / TotalRecvPackageCount);
					}

					return 0;
				}
			}
		}

		/// <summary>
		/// Copies all fields under dynTimeoutCalcLock. DynPackageReplyTime receives the clamped
		/// timeout without flash delay, not the raw estimate. Computing the deviation also prunes
		/// old history, and a reset clears only the Cur fields.
		/// </summary>
		public NetStatistics GetNetStatistics(bool resetStatistics)
		{
			lock (dynTimeoutCalcLock)
			{
				NetStatistics statistics = default(NetStatistics);
				statistics.DynPackageReplyTime = GetDynamicPackageTimeout(false);
				statistics.ReplyTTL = replyTTL;
				statistics.NetQuality = NetworkQuality;
				
				statistics.PackageReplyTimeDeviation = CalcReplyHistoryStandardDeviation();

				statistics.CurMinPackageReplyTime = curMinPackageReplyTime;
				statistics.CurMaxPackageReplyTime = curMaxPackageReplyTime;
				statistics.CurPackageReplyTimeSum = curPackageReplyTimeSum;
				statistics.CurRecvPackageCount = curRecvPackageCount;
				statistics.CurSentPackageCount = curSentPackageCount;
				statistics.CurLatePackageCount = curLatePackageCount;

				statistics.TotalMinPackageReplyTime = totalMinPackageReplyTime;
				statistics.TotalMaxPackageReplyTime = totalMaxPackageReplyTime;
				statistics.TotalPackageReplyTimeSum = totalPackageReplyTimeSum;
				statistics.TotalRecvPackageCount = totalRecvPackageCount;
				statistics.TotalSentPackageCount = totalSentPackageCount;
				statistics.TotalLatePackageCount = totalLatePackageCount;

				if (resetStatistics)
				{
					ResetNetStatistics();
				}
				
				return statistics;
			}
		}
		
		/// <summary>
		/// The minimum restarts at int.MaxValue so the next sample replaces it; Total fields are
		/// kept.
		/// </summary>
		public void ResetNetStatistics()
		{
			lock (dynTimeoutCalcLock)
			{
				curMinPackageReplyTime = int.MaxValue;
				curMaxPackageReplyTime = 0;
				curPackageReplyTimeSum = 0;
				curRecvPackageCount = 0;
				curSentPackageCount = 0;
				curLatePackageCount = 0;
			}
		}

		#region Global statistics

		/// <summary>
		/// Read without a lock by the send paths and by Dispose.
		/// </summary>
		private volatile bool disposed = false;
		private int curRecvPackageCount = 0;
		private int curSentPackageCount = 0;
		private int curLatePackageCount = 0;
		private long curPackageReplyTimeSum = 0;
		private int curMaxPackageReplyTime = 0;

		private int totalRecvPackageCount = 0;
		private int totalSentPackageCount = 0;
		private int totalLatePackageCount = 0;
		private long totalPackageReplyTimeSum = 0;
		private int totalMaxPackageReplyTime = 0;

		/// <summary>
		/// Request statistics across all devices in the process. The percentage properties return a
		/// ratio from 0 to 1, and the Min values read as int.MaxValue until the first success.
		/// </summary>
		public struct DebugInfo
		{
			public long TotalSentRequestCount;
			public long TotalSuccessfulRequestCount;
			public double TotalAvgSuccessfulRequestPrecentage
			{
				get
				{
					if (TotalSentRequestCount == 0)
					{
						return 0.0;
					}

					return (double)TotalSuccessfulRequestCount / (double)TotalSentRequestCount;
				}
			}
			public uint TotalAvgReplyTime;
			public uint TotalMaxReplyTime;
			public uint TotalMinReplyTime;
			public long TotalTokenTimeoutRequestCount;

			public long CurSentRequestCount;
			public long CurSuccessfulRequestCount;

			public double CurAvgSuccessfulRequestPercentage
			{
				get
				{
					if (CurSentRequestCount == 0)
					{
						return 0.0;
					}

					return (double)CurSuccessfulRequestCount / (double)CurSentRequestCount;
				}
			}
			public uint CurAvgReplyTime;
			public uint CurMaxReplyTime;
			public uint CurMinReplyTime;
			public long CurTokenTimeoutRequestCount;
		}

		/// <summary>
		/// Static counters shared by all devices. ResetCurDebugInfo resets the Cur values; the
		/// Total values are never reset.
		/// </summary>
		private static long totalSentRequestCount = 0;
		private static long totalSuccessfulRequestCount = 0;
		private static long totalReplyTime = 0;
		private static int totalMaxReplyTime = 0;
		private static int totalMinReplyTime = int.MaxValue;
		private static long totalTokenTimeoutRequestCount = 0;

		private static long curSentRequestCount = 0;
		private static long curSuccessfulRequestCount = 0;
		private static long curReplyTime = 0;
		private static int curMaxReplyTime = 0;
		private static int curMinReplyTime = int.MaxValue;
		private static long curTokenTimeoutRequestCount = 0;

		/// <summary>
		/// Averages divide the summed reply time by the number of successful requests and stay 0
		/// when there are none.
		/// </summary>
		public static DebugInfo GetDebugInfo()
		{
			DebugInfo info = default(DebugInfo);
			info.TotalSentRequestCount = Interlocked.Read(ref totalSentRequestCount);
			info.TotalSuccessfulRequestCount = Interlocked.Read(ref totalSuccessfulRequestCount);
			
			info.CurSentRequestCount = Interlocked.Read(ref curSentRequestCount);
			info.CurSuccessfulRequestCount = Interlocked.Read(ref curSuccessfulRequestCount);

			if (info.TotalSuccessfulRequestCount > 0)
			{
				info.TotalAvgReplyTime = (uint)(Interlocked.Read(ref totalReplyTime) / info.TotalSuccessfulRequestCount);
			}
			if (info.CurSuccessfulRequestCount > 0)
			{
				info.CurAvgReplyTime = (uint)(Interlocked.Read(ref curReplyTime) / info.CurSuccessfulRequestCount);
			}

			info.TotalMaxReplyTime = (uint)totalMaxReplyTime;
			info.TotalMinReplyTime = (uint)totalMinReplyTime;
			info.CurMaxReplyTime = (uint)curMaxReplyTime;
			info.CurMinReplyTime = (uint)curMinReplyTime;

			info.TotalTokenTimeoutRequestCount = Interlocked.Read(ref totalTokenTimeoutRequestCount);
			info.CurTokenTimeoutRequestCount = Interlocked.Read(ref curTokenTimeoutRequestCount);
			return info;
		}

		private static void NotifyTokenTimeoutRequest()
		{
			Interlocked.Increment(ref totalSentRequestCount);
			Interlocked.Increment(ref curSentRequestCount);

			Interlocked.Increment(ref totalTokenTimeoutRequestCount);
			Interlocked.Increment(ref curTokenTimeoutRequestCount);
		}
		
		/// <summary>
		/// Counts every finished request; only successes add reply time and update the min and max
		/// values.
		/// </summary>
		private static void NotifySentRequest(bool successful, long replyTime)
		{
			Interlocked.Increment(ref totalSentRequestCount);
			Interlocked.Increment(ref curSentRequestCount);
			if (successful)
			{
				Interlocked.Increment(ref totalSuccessfulRequestCount);
				Interlocked.Increment(ref curSuccessfulRequestCount);
				
				Interlocked.Add(ref totalReplyTime, replyTime);
				Interlocked.Add(ref curReplyTime, replyTime);

				if (totalMaxReplyTime < replyTime)
				{
					totalMaxReplyTime = (int)replyTime;
				}

				if (totalMinReplyTime > replyTime)
				{
					totalMinReplyTime = (int)replyTime;
				}

				if (curMaxReplyTime < replyTime)
				{
					curMaxReplyTime = (int)replyTime;
				}

				if (curMinReplyTime > replyTime)
				{
					curMinReplyTime = (int)replyTime;
				}
			}
		}

		/// <summary>
		/// Clears the Cur counters only, and the minimum restarts at int.MaxValue.
		/// </summary>
		public static void ResetCurDebugInfo()
		{
			Interlocked.Exchange(ref curSentRequestCount, 0);
			Interlocked.Exchange(ref curSuccessfulRequestCount, 0);
			Interlocked.Exchange(ref curReplyTime, 0);
			Interlocked.Exchange(ref curMaxReplyTime, 0);
			Interlocked.Exchange(ref curMinReplyTime, int.MaxValue);
			Interlocked.Exchange(ref curTokenTimeoutRequestCount, 0);
		}

		#endregion

		/// <summary>
		/// One item per request, shared by all its attempts. Each attempt's package id and send
		/// time go into packageIds, so a reply to any attempt completes the request. The event is
		/// never reset, so the first match ends the wait.
		/// </summary>
		private class AsyncWaitListItem : IDisposable
		{
			private slControlNetDeviceBase owner;

			private Command requestCommand;

			/// <summary>
			/// Gets the reply command id of the request command including the sub command.
			/// </summary>
			internal CommandId replyCommandId;

			internal ManualResetEventSlim notifyEvent = new ManualResetEventSlim(false);
			internal ConcurrentDictionary<byte, long> packageIds = new ConcurrentDictionary<byte, long>();
			internal Command replyCommand;
			private Stopwatch latePackageWaitSw = new Stopwatch();

			private volatile bool isRegistered = false;
			private LinkedList<AsyncWaitListItem> linkedList;

			internal AsyncWaitListItem(slControlNetDeviceBase owner, Command requestCommand, LinkedList<AsyncWaitListItem> linkedList)
			{
				this.owner = owner;
				this.requestCommand = requestCommand;
				this.replyCommandId = requestCommand.Id.GetResponseCommandId();
				this.linkedList = linkedList;
			}
			
			/// <summary>
			/// The stopwatch runs only after StartLatePackageWait, so before that this stays false
			/// and CleanAsyncWaitList leaves the item alone.
			/// </summary>
			public bool LateWaitElapsed
			{
				get
				{
					return latePackageWaitSw.ElapsedMilliseconds >= LATE_PACKAGE_WAIT_TIMEOUT;
				}
			}

			private volatile bool isDisposed = false;

			public bool IsDisposed => isDisposed;

			/// <summary>
			/// Matches on the expected reply id, or on a failure response with the same main
			/// command, and then on a package id this item sent. On a match it stores the reply,
			/// records the round trip from send time to the package's TimeStamp, updates replyTTL
			/// and signals the waiter. Locking this keeps it apart from Dispose.
			/// </summary>
			internal bool CheckAndNotify(Package recvPackage, Command recvCommand)
			{
				lock (this)
				{
					if (recvCommand.Id == replyCommandId || (recvCommand.IsFailureResponse && recvCommand.Id.MainCommand == replyCommandId.MainCommand))
					{
						long packageSendTimeStamp;
						if (packageIds.TryGetValue(recvPackage.PackageId, out packageSendTimeStamp))
						{
							replyCommand = recvCommand;

							int packageTransportTime = (int)(((Stopwatch.GetTimestamp() - recvPackage.TimeStamp) * 1000) / Stopwatch.Frequency);
							int completeRoundTripTime = (int)(((recvPackage.TimeStamp - packageSendTimeStamp) * 1000) / Stopwatch.Frequency);
							if (packageTransportTime > 50)
							{
								Log.Debug("Long package delivery delay: {0} ms", packageTransportTime);
							}

							// Flash-delay replies stay out of the estimate and the history,
							// because their timeout gets TIMEOUT_FLASH_DELAY added separately.
							if (!requestCommand.HasFlashDelay)
							{
								owner.UpdateDynamicPackageReplyTime(completeRoundTripTime);
								owner.AddReplyHistorySample(completeRoundTripTime);
							}

							owner.replyTTL = recvPackage.TimeToLive;

							notifyEvent.Set();
							return true;
						}
						return false;
					}
					return false;
				}
			}

			/// <summary>
			/// Register and Deregister do nothing when the item is already in or out of the list,
			/// so repeated sends and the late wait add the item only once.
			/// </summary>
			private void Register()
			{
				lock (linkedList)
				{
					if (isRegistered) return;

					linkedList.AddLast(this);
					isRegistered = true;
				}
			}

			internal void Deregister()
			{
				lock (linkedList)
				{
					if (!isRegistered) return;

					linkedList.Remove(this);
					isRegistered = false;
				}
			}

			internal bool SendAndWait(IOHub ioHub, int timeout)
			{
				// The item is registered before sending so that a quick reply cannot arrive before
				// the item is in the list.
				Register();

				Package sendPackage = new Package(requestCommand, owner.Address);
				long sendPackageStartTimestamp = Stopwatch.GetTimestamp();
				if (!packageIds.TryAdd(sendPackage.PackageId, Stopwatch.GetTimestamp()))
				{
					Log.Critical("Send {0:X2}:{1:X2} Package ID={3} already registered in internal dictionary!", sendPackage.Command, sendPackage.Parameter, sendPackage.PackageId);
				}
				ioHub.SendPackage(sendPackage);
				int packageSendTime = (int)(((Stopwatch.GetTimestamp() - sendPackageStartTimestamp) * 1000) / Stopwatch.Frequency);
				if (packageSendTime > DEFAULT_NET_QUALITY_SAMPLE_COUNT)
				{
					Log.Warning("Long package send delay: {0} ms", packageSendTime);
				}
				
				Interlocked.Increment(ref owner.curSentPackageCount);
				Interlocked.Increment(ref owner.totalSentPackageCount);

				// True when a matching reply or Dispose set the event within the timeout.
				return notifyEvent.Wait(timeout);
			}

			internal void StartLatePackageWait()
			{
				Register();
				latePackageWaitSw.Restart();
			}
			
			/// <summary>
			/// Marks the item disposed under its lock, then leaves the list and sets the event to
			/// release a waiting sender before disposing the event.
			/// </summary>
			public void Dispose()
			{
				lock (this)
				{
					if (isDisposed) return;
					isDisposed = true;
				}

				Deregister();
				notifyEvent.Set();

				// ensure that every thread is finished with working on this entry
				Thread.Sleep(1);

				notifyEvent.Dispose();
			}
		}

		/// <summary>
		/// Timestamp in Stopwatch ticks; reply time in ms.
		/// </summary>
		private struct PackageReplyHistoryItem
		{
			public long ItemTimeStamp;
			public int ReplyTime;
		}
	}
}
