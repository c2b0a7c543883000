/*
 * Keeps the mean of the last bufferSize integer samples using a ring buffer and a running sum, so
 * each AddSample takes constant time. Reset and AddSample share one lock.
 */
using System.Runtime.CompilerServices;

namespace BridaLio.Utils.Statistics;

public class MovingAverage
{
	private int bufferSize;
	private int[] sampleBuffer;
	private int sampleBufferPos;
	private int sampleCount;
	private int sampleSum;
	private double average = 0;
	private object sampleBufferLock = new object();


	public int BufferSize => bufferSize;
	public int SampleCount => sampleCount;
	public double Average => average;


	public MovingAverage(int bufferSize)
	{
		sampleBuffer = new int[bufferSize];
		this.bufferSize = bufferSize;
	}

	public void Reset()
	{
		lock (sampleBufferLock)
		{
			sampleBufferPos = 0;
			sampleCount = 0;
			sampleSum = 0;
			average = 0;
		}
	}

	public void AddSample(int sample)
	{
		lock (sampleBufferLock)
		{
			// Once the window is full, the slot about to be overwritten holds the oldest sample,
			// so it leaves the sum first. With size 3 and samples 2, 4, 6 (average 4), adding 9
			// drops the 2 and gives 19/3.
			if (sampleCount >= bufferSize)
			{
				sampleSum -= sampleBuffer[sampleBufferPos];
				sampleCount--;
			}

			sampleBuffer[sampleBufferPos] = sample;
			sampleBufferPos++;
			if (sampleBufferPos == bufferSize)
			{
				sampleBufferPos = 0;
			}
			sampleCount++;
			sampleSum += sample;

			average = (double)sampleSum / sampleCount;
		}

	}
}
