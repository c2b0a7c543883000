/*
 * Counts events inside a sliding time window measured in Stopwatch ticks. NotifyEvent enqueues
 * each event's timestamp and drops the ones older than Interval, while Total counts every event
 * since construction or Reset. EventCountPerInterval reports the window count, scaled up while
 * less than one Interval has passed since that start. All queue access happens under a lock on the
 * queue.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BridaLio.Utils.Statistics;

public class MovingWindowEventCounter
{
	private readonly Queue<long> eventTsQueue = new Queue<long>();
	/// <summary>
	/// In milliseconds, as the uint constructor takes them: 3600*1000 ms is one hour.
	/// </summary>
	public const uint DEFAULT_AVG_TIME_INTERVAL = 3600*1000;
	private uint totalCounter = 0;
	private long tsStart = Stopwatch.GetTimestamp();
	private TimeSpan tsInterval;
	private long interval;

	public uint Total => totalCounter;

	public TimeSpan Interval
	{
		get => tsInterval;
		set
		{
			if (!value.Equals(tsInterval))
			{
				lock (eventTsQueue)
				{
					tsInterval = value;
					// Stored in Stopwatch ticks so it can be compared directly with GetTimestamp
					// differences.
					interval = (long)(value.TotalSeconds * Stopwatch.Frequency);
				}
			}
		}
	}
	public TimeSpan CurrentIntervalLength => TimeSpan.FromSeconds((double)(Stopwatch.GetTimestamp()-Interlocked.Read(ref tsStart))/Stopwatch.Frequency);

	public uint EventCountPerInterval
	{
		get
		{
			lock (eventTsQueue)
			{
				var hDiff = Stopwatch.GetTimestamp()-Interlocked.Read(ref tsStart);
				if (hDiff >= interval)
				{
					CleanOldItems();
					return (uint)eventTsQueue.Count;
				}
				else
				{
					// Extrapolates the partial window: with a one-hour interval, 10 events after
					// 15 minutes give 60/15 * 10 = 40.
					return (uint)(interval / (double)hDiff * eventTsQueue.Count);
				}
			}
		}

	}

	public MovingWindowEventCounter(uint interval=DEFAULT_AVG_TIME_INTERVAL) : this(TimeSpan.FromMilliseconds(interval))
	{
	}

	public MovingWindowEventCounter(TimeSpan interval)
	{
		Interval = interval;
	}


	private void CleanOldItems()
	{
		Debug.Assert(Monitor.IsEntered(eventTsQueue), "call only from within lock");
		var hMinTs = Stopwatch.GetTimestamp() - interval;
		while (eventTsQueue.Count > 0 && eventTsQueue.Peek() < hMinTs)
		{
			eventTsQueue.Dequeue();
		}
	}

	public	void NotifyEvent()
	{
		var hNow = Stopwatch.GetTimestamp();
		lock (eventTsQueue)
		{
			totalCounter++;
			eventTsQueue.Enqueue(hNow);
			CleanOldItems();
		}
	}

	public void Reset()
	{
		lock (eventTsQueue)
		{
			totalCounter = 0;
			eventTsQueue.Clear();
			Interlocked.Exchange(ref tsStart, Stopwatch.GetTimestamp());
		}
	}
}
