/*
 * Defines request and response message pairs that turn device data into byte payloads and back:
 * uptime, environmental sensor readings, external digital I/O configuration and status, available
 * external periphery, periphery hardware failures and external switch mode. Each concrete class
 * carries a Command attribute that shares two code bytes with its counterpart and names the
 * counterpart's type. GetData builds the outgoing payload and DeserializeData parses an incoming
 * one back into fields. Set requests derive from the matching Get response, so they reuse its
 * payload layout unchanged. The environmental sensor response is the most involved: a sensor-type
 * byte and a data-select byte choose one of several fixed layouts, which mix little- and
 * big-endian helpers with scaled integers and floats, and all of them fill one shared status
 * object.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using BridaLio.Sensors;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
	[Command(CommandTypes.Request, 0x01, 0x0c, typeof(GetDeviceUpTimeResponse), "GetDeviceUpTime")]
	public class GetDeviceUpTimeRequest : Command
	{
	}

	[Command(CommandTypes.Response, 0x01, 0x0c, typeof(GetDeviceUpTimeRequest), "GetDeviceUpTime")]
	public class GetDeviceUpTimeResponse : Command
	{
		/// <summary>
		/// Raw counter as carried in the payload; no unit conversion is applied in either
		/// direction.
		/// </summary>
		public uint UpTime;

		public override byte[] GetData()
		{
			// Four bytes, least significant first, the same order DeserializeData reads back.
			return (BitConverterLE.GetBytes(UpTime));
		}

		protected override void DeserializeData(byte[] data)
		{
			// Bytes beyond the first four are ignored.
			AssertDataSizeMin(data, 4);
			UpTime = BitConverterLE.ToUInt32(data, 0);
		}

	}
	[Command(CommandTypes.Request, 0x08, 0x08, typeof(GetEnvironmentalSensorStatusResponse), "GetEnvironmentalSensor")]
	public class GetEnvironmentalSensorStatusRequest : Command
	{
		/// <summary>
		/// Valid for SensorCO2: 0 measuremet, 1 get selfcalib reference, 2 get selfcalib enabled
		/// 3 get temperature offset, 4 get sensor altitude
		/// </summary>
		public byte DataSelect { get; set; }

		public override byte[] GetData()
		{
			byte[] data = { DataSelect };
			return (data);
		}

		protected override void DeserializeData(byte[] data)
		{
			// An empty payload is accepted and treated as selector 0, so a request without a
			// selector byte still decodes.
			if (data.Length != 0)
			{
				DataSelect = data[0];
			}
			else
			{
				DataSelect = 0;
			}
		}
	}

	[Command(CommandTypes.Response, 0x08, 0x08, typeof(GetEnvironmentalSensorStatusRequest), "GetEnvironmentalSensor")]
	public class GetEnvironmentalSensorStatusResponse : Command
	{
		public EnvironmentalSensorStatus Status
		{
			get { return (status); }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Status");
				}
				// Passes the value to CloneFrom on the existing field object instead of swapping
				// the reference, so the getter keeps returning the same instance for the life of
				// the response.
				status.CloneFrom(value);
			}
		}

		/// <summary>
		/// Echoes the request's selector; for the CO2 sensor it decides which field DeserializeData
		/// fills.
		/// </summary>
		public byte DataSelect { get; set; }

		public override byte[] GetData()
		{
			// Payload starts with the sensor-type byte and DataSelect, the two bytes
			// DeserializeData reads first; the rest depends on the type. Sensor types with no case
			// in this switch produce only these two bytes.
			using (var stream = new MemoryStream(1024))
			{
				var writer = new BinaryWriter(stream);
				writer.Write((byte)status.SensorType);
				writer.Write(DataSelect);
				switch (status.SensorType)
				{
					case EnvironmentalSensorType.ThebenWeatherStation:
						{
							// BinaryWriter writes these little-endian, which matches the
							// BitConverterLE reads in DeserializeData.
							writer.Write(status.BrightnessSouth.Value);
							writer.Write(status.BrightnessWest.Value);
							writer.Write(status.BrightnessEast.Value);
							// Temperature and wind speed travel as tenths: 21.75 becomes 217 after
							// truncation and -3.5 becomes -35, which is why temperature uses a
							// signed Int16.
							writer.Write((Int16)(status.Temperature.Value * 10));
							writer.Write((UInt16)(status.WindSpeed.Value * 10));
							// Rain becomes a single byte, 1 for true and 0 for false.
							writer.Write((byte)(status.Rain.Value ? 1 : 0));
							break;
						}
					case EnvironmentalSensorType.SensirionParticalMatterSensor:
						{
							// With no samples, nine zero floats are written in place of the four
							// mass and five number concentrations, so the payload keeps the same
							// length.
							if (status.ParticleMatterSamples == null)
							{
								for (int i = 0; i < 9; ++i)
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}
							}
							else
							{
								// Keyed by particle size so each slot is found regardless of array
								// order; ToDictionary throws if two samples share a size. Sizes
								// that are missing are written as 0.
								var particleMatterSamples = status.ParticleMatterSamples.ToDictionary((p) => { return (p.ParticleSize); });
								// Mass concentrations go out for sizes 10, 25, 40 and 100, then
								// number concentrations for 5, 10, 25, 40 and 100, the same order
								// DeserializeData reads them; each float is big-endian.
								if (particleMatterSamples.TryGetValue(10, out var sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.MassConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(25, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.MassConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(40, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.MassConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(100, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.MassConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(5, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.NumberConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(10, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.NumberConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(25, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.NumberConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(40, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.NumberConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}

								if (particleMatterSamples.TryGetValue(100, out sample))
								{
									writer.Write(BitConverterBE.GetBytes(sample.NumberConcentration.Value));
								}
								else
								{
									writer.Write(BitConverterBE.GetBytes(0f));
								}
							}

							// A tenth float follows in both branches, giving 40 bytes after the
							// header.
							writer.Write(BitConverterBE.GetBytes(status.ParticleMatterTypicalParticleSize.Value));
							break;
						}
					case EnvironmentalSensorType.ThebenTheRondaP360_300:
						{
							// Six brightness values, each truncated to UInt16 and written
							// little-endian.
							writer.Write(BitConverterLE.GetBytes((UInt16)status.BrightnessSensorInternal.Value));
							writer.Write(BitConverterLE.GetBytes((UInt16)status.BrightnessWorkspaceInternal.Value));
							writer.Write(BitConverterLE.GetBytes((UInt16)status.BrightnessSensorCenter.Value));
							writer.Write(BitConverterLE.GetBytes((UInt16)status.BrightnessWorkspaceCenter.Value));
							writer.Write(BitConverterLE.GetBytes((UInt16)status.BrightnessSensorOutside.Value));
							writer.Write(BitConverterLE.GetBytes((UInt16)status.BrightnessWorkspaceOutside.Value));
							break;
						}
					case EnvironmentalSensorType.SensirionCO2Sensor:
						{
							// Only the measurement layout is written here, whatever DataSelect
							// holds; humidity is multiplied by 100, so 0.45 goes out as 45.0.
							writer.Write(BitConverterBE.GetBytes(status.CarbonDioxid.Value));
							writer.Write(BitConverterBE.GetBytes(status.Temperature.Value));
							writer.Write(BitConverterBE.GetBytes((float)(status.Humidity.Value * 100f)));
							break;
						}
					case EnvironmentalSensorType.HolykellWaterLevelSensor:
						{
							// Inverse of the level formula in DeserializeData: level 0 gives 1638,
							// and 2.112 gives 1638 + 13110 = 14748; the result is masked to 14
							// bits.
							writer.Write(BitConverterBE.GetBytes((UInt16)(((UInt16)((status.Level.Value * 13110 / (0.704f * 3)) + 1638)) & 0x3FFF)));
							// Maps -50..150 onto 0..2047 (10.235 is 2047 / 200) and shifts it into
							// the upper 11 bits, leaving the low five bits clear.
							writer.Write(BitConverterBE.GetBytes((UInt16)(((UInt16)((status.Temperature.Value + 50) * 10.235f)) << 5 & 0xFFE0)));
							break;
						}
				}

				// ToArray returns only the bytes written, not the 1024-byte initial capacity.
				return (stream.ToArray());
			}
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSizeMin(data, 2);
			// Records when the payload was decoded on this side, not a time carried in the
			// payload.
			status.MeasurementTime = DateTime.UtcNow;

			int i = 0;
			// i is the running read offset; each case advances it by the width of every field it
			// consumes.
			status.SensorType = (EnvironmentalSensorType)data[i++];
			DataSelect = data[i++];
			switch (status.SensorType)
			{
				case EnvironmentalSensorType.ThebenWeatherStation:
					{
						// 19 = 2 header bytes + three 4-byte brightness values + two 2-byte values
						// + 1 rain byte.
						AssertDataSizeMin(data, 19);
						status.BrightnessSouth = BitConverterLE.ToUInt32(data, i);
						i += 4;
						status.BrightnessWest = BitConverterLE.ToUInt32(data, i);
						i += 4;
						status.BrightnessEast = BitConverterLE.ToUInt32(data, i);
						i += 4;
						// Signed tenths: the bytes for -35 (0xFFDD) give -3.5.
						status.Temperature = 0.1f * BitConverterLE.ToInt16(data, i);
						i += 2;
						status.WindSpeed = 0.1f * BitConverterLE.ToUInt16(data, i);
						i += 2;
						// Any nonzero byte counts as rain.
						status.Rain = (data[i++] > 0);
						break;
					}
				case EnvironmentalSensorType.SensirionParticalMatterSensor:
					{
						// 42 = 2 header bytes + ten big-endian floats.
						AssertDataSizeMin(data, 42);
						// Five slots cover sizes 5, 10, 25, 40 and 100; the payload holds no mass
						// value for size 5, so slot 0 only receives a number concentration.
						status.ParticleMatterSamples = new ParticleMatterSample[5];
						status.ParticleMatterSamples[0].ParticleSize = 5;
						status.ParticleMatterSamples[1].ParticleSize = 10;
						status.ParticleMatterSamples[2].ParticleSize = 25;
						status.ParticleMatterSamples[3].ParticleSize = 40;
						status.ParticleMatterSamples[4].ParticleSize = 100;
						status.ParticleMatterSamples[1].MassConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[2].MassConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[3].MassConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[4].MassConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[0].NumberConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[1].NumberConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[2].NumberConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[3].NumberConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterSamples[4].NumberConcentration = BitConverterBE.ToSingle(data, i);
						i += 4;
						status.ParticleMatterTypicalParticleSize = BitConverterBE.ToSingle(data, i);
						break;
					}
				case EnvironmentalSensorType.ThebenTheRondaP360_300:
					{
						// 14 = 2 header bytes + six little-endian UInt16 values.
						AssertDataSizeMin(data, 14);
						status.BrightnessSensorInternal = BitConverterLE.ToUInt16(data, i);
						i += 2;
						status.BrightnessWorkspaceInternal = BitConverterLE.ToUInt16(data, i);
						i += 2;
						status.BrightnessSensorCenter = BitConverterLE.ToUInt16(data, i);
						i += 2;
						status.BrightnessWorkspaceCenter = BitConverterLE.ToUInt16(data, i);
						i += 2;
						status.BrightnessSensorOutside = BitConverterLE.ToUInt16(data, i);
						i += 2;
						status.BrightnessWorkspaceOutside = BitConverterLE.ToUInt16(data, i);
						break;
					}
				case EnvironmentalSensorType.SensirionCO2Sensor:
					{
						// DataSelect chooses the layout; a selector outside 0 to 4 leaves
						// everything but the sensor type and measurement time as it was.
						switch (this.DataSelect)
						{
							case 0:
								// 14 = 2 header bytes + three big-endian floats.
								AssertDataSizeMin(data, 14);
								status.CarbonDioxid = BitConverterBE.ToSingle(data, i);
								i += 4;
								status.Temperature = BitConverterBE.ToSingle(data, i);
								i += 4;
								// Humidity arrives as a percentage, so 45.0 becomes 0.45.
								status.Humidity = BitConverterBE.ToSingle(data, i) / 100.0f;
								break;
							case 1:
								// Each single-value selector needs only one big-endian UInt16
								// after the header, hence 4 bytes.
								AssertDataSizeMin(data, 4);
								status.CO2Reference = BitConverterBE.ToUInt16(data, i);
								break;
							case 2:
								AssertDataSizeMin(data, 4);
								// Any nonzero word counts as enabled.
								status.AutomaticSelfConfigurationEnabled = (BitConverterBE.ToUInt16(data, i) > 0);
								break;
							case 3:
								AssertDataSizeMin(data, 4);
								// Offset is in hundredths: 250 gives 2.5.
								status.TemperatureOffset = 0.01f * BitConverterBE.ToUInt16(data, i);
								break;
							case 4:
								AssertDataSizeMin(data, 4);
								status.Altitude = BitConverterBE.ToUInt16(data, i);
								break;
						}
						break;
					}
				case EnvironmentalSensorType.HolykellWaterLevelSensor:
					{
						// 6 bytes covers the header plus two big-endian words.
						AssertDataSizeMin(data, 6);
						// Only the low 14 bits carry the level: 1638 maps to 0, and 14748 maps to
						// (13110 / 13110) * 0.704 * 3 = 2.112. Raw values below 1638 give a
						// negative level.
						status.Level = ((BitConverterBE.ToUInt16(data, i) & 0x3FFF) - 1638.0f) / 13110 * 0.704f * 3;
						i += 2;
						// The upper 11 bits carry temperature: 0 gives -50 and 2047 gives 150.
						status.Temperature = 200 * ((BitConverterBE.ToUInt16(data, i) >> 5) & 0x7FF) / 2047.0f - 50;
						break;
					}
				case EnvironmentalSensorType.IskraPowerMeter:
					{
						// 48 = 2 header + 6 timestamp + 9 voltage + 6 current + 12 power + 12
						// energy bytes + 1 switch byte.
						AssertDataSizeMin(data, 48);

						try
						{
							// Timestamp bytes run from seconds at offset 0 up to a two-digit year
							// at offset 5, with 2000 added to the year. An impossible combination
							// such as month 0 makes the DateTime constructor throw, and the
							// timestamp becomes null instead of failing the whole decode.
							status.TimeStamp = new DateTime(data[i + 5] + 2000, data[i + 4], data[i + 3], data[i + 2], data[i + 1], data[i + 0]);
						}
						catch (ArgumentOutOfRangeException)
						{
							status.TimeStamp = null;
						}
						i += 6;
						// C# evaluates object-initializer members left to right, so each phase
						// reads Voltage, then min, then max, and i advances by 9 in total.
						status.Voltages = new VoltagesSample[3]
						{
							new VoltagesSample{Voltage = data[i++], VoltageMin = data[i++], VoltageMax = data[i++]},
							new VoltagesSample{Voltage = data[i++], VoltageMin = data[i++], VoltageMax = data[i++]},
							new VoltagesSample{Voltage = data[i++], VoltageMin = data[i++], VoltageMax = data[i++]},
						};

						// Read at fixed offsets from i, which is advanced afterwards; 1234
						// hundredths becomes 12.34.
						status.Currents = new float[]
						{
							BitConverterLE.ToUInt16(data, i + 0) / 100.0f,
							BitConverterLE.ToUInt16(data, i + 2) / 100.0f,
							BitConverterLE.ToUInt16(data, i + 4) / 100.0f
						};
						i += 6;
						// Integer division drops the last digit: 12345 becomes 1234.
						status.Powers = new uint[]
						{
							BitConverterLE.ToUInt32(data, i + 0) / 10u,
							BitConverterLE.ToUInt32(data, i + 4) / 10u,
							BitConverterLE.ToUInt32(data, i + 8) / 10u
						};
						i += 12;
						// Energies are scaled by 100 into a ulong. The value is widened before
						// the multiplication.
						status.Energies = new ulong[]
						{
							(ulong)BitConverterLE.ToUInt32(data, i + 0) * 100u,
							(ulong)BitConverterLE.ToUInt32(data, i + 4) * 100u,
							(ulong)BitConverterLE.ToUInt32(data, i + 8) * 100u
						};
						i += 12;
						// Bits 0, 1 and 2 of the final byte give the three switch states.
						status.SwitchStates = new bool[]
						{
							(data[i+0] & 0x01) > 0,
							(data[i+0] & 0x02) > 0,
							(data[i+0] & 0x04) > 0,
						};
					}
					break;
				case EnvironmentalSensorType.LandisPowerMeter:
					{
						// 52 is the Iskra layout plus a four-byte alarm code, 48 + 4.
						AssertDataSizeMin(data, 52);
						try
						{
							status.TimeStamp = new DateTime(data[i + 5] + 2000, data[i + 4], data[i + 3], data[i + 2], data[i + 1], data[i + 0]);
						}
						catch (ArgumentOutOfRangeException)
						{
							status.TimeStamp = null;
						}
						i += 6;
						status.Voltages = new VoltagesSample[3]
						{
							new VoltagesSample{Voltage = data[i++], VoltageMin = data[i++], VoltageMax = data[i++]},
							new VoltagesSample{Voltage = data[i++], VoltageMin = data[i++], VoltageMax = data[i++]},
							new VoltagesSample{Voltage = data[i++], VoltageMin = data[i++], VoltageMax = data[i++]},
						};

						status.Currents = new float[]
						{
							BitConverterLE.ToUInt16(data, i + 0) / 100.0f,
							BitConverterLE.ToUInt16(data, i + 2) / 100.0f,
							BitConverterLE.ToUInt16(data, i + 4) / 100.0f
						};
						i += 6;
						// Unlike the Iskra layout, powers are kept as read, without division by
						// 10.
						status.Powers = new uint[]
						{
							BitConverterLE.ToUInt32(data, i + 0),
							BitConverterLE.ToUInt32(data, i + 4),
							BitConverterLE.ToUInt32(data, i + 8)
						};
						i += 12;
						// Same widening as above: a raw 50,000,000 times 100 exceeds the uint
						// range but fits in a ulong.
						status.Energies = new ulong[]
						{
							(ulong)BitConverterLE.ToUInt32(data, i + 0) * 100u,
							(ulong)BitConverterLE.ToUInt32(data, i + 4) * 100u,
							(ulong)BitConverterLE.ToUInt32(data, i + 8) * 100u
						};
						i += 12;
						// The alarm code sits between the energies and the switch byte, which
						// moves the switch byte to offset 51, the last of the 52 bytes.
						status.AlarmCode2 = BitConverterLE.ToUInt32(data, i);
						i += 4;
						status.SwitchStates = new bool[]
						{
						(data[i+0] & 0x01) > 0,
						(data[i+0] & 0x02) > 0,
						(data[i+0] & 0x04) > 0,
						};
					}
					break;
				case EnvironmentalSensorType.SensirionAirQualitySensor:
					{
						// 13 = 2 header + 2 temperature + 1 humidity + four 2-byte words.
						AssertDataSizeMin(data, 13);
						status.ParticleMatterSamples = new ParticleMatterSample[2];
						status.ParticleMatterSamples[0].ParticleSize = 25;
						status.ParticleMatterSamples[1].ParticleSize = 100;
						// Signed tenths, big-endian: 235 gives 23.5.
						status.Temperature = BitConverterBE.ToInt16(data, i) / 10.0f;
						i += 2;
						// Humidity is a single byte in percent: 45 gives 0.45.
						status.Humidity = data[i] / 100.0f;
						++i;
						// Mass concentrations in tenths: 125 gives 12.5.
						status.ParticleMatterSamples[0].MassConcentration = BitConverterBE.ToUInt16(data, i) / 10.0f;
						i += 2;
						status.ParticleMatterSamples[1].MassConcentration = BitConverterBE.ToUInt16(data, i) / 10.0f;
						i += 2;
						status.Voc = BitConverterBE.ToUInt16(data, i);
						i += 2;
						status.CarbonDioxid = BitConverterBE.ToUInt16(data, i);
					}
					break;
				case EnvironmentalSensorType.SensirionSEN55Sensor:
					{
						// Reads eight big-endian words, 16 bytes after the header.
						status.ParticleMatterSamples = new ParticleMatterSample[4];
						status.ParticleMatterSamples[0].ParticleSize = 10;
						status.ParticleMatterSamples[1].ParticleSize = 25;
						status.ParticleMatterSamples[2].ParticleSize = 40;
						status.ParticleMatterSamples[3].ParticleSize = 100;
						status.ParticleMatterSamples[0].MassConcentration = BitConverterBE.ToUInt16(data, i) / 10.0f;
						i += 2;
						status.ParticleMatterSamples[1].MassConcentration = BitConverterBE.ToUInt16(data, i) / 10.0f;
						i += 2;
						status.ParticleMatterSamples[2].MassConcentration = BitConverterBE.ToUInt16(data, i) / 10.0f;
						i += 2;
						status.ParticleMatterSamples[3].MassConcentration = BitConverterBE.ToUInt16(data, i) / 10.0f;
						i += 2;
						// Scaled by 100 twice: 4500 gives 0.45.
						status.Humidity = BitConverterBE.ToInt16(data, i) / 100.0f / 100.0f;
						i += 2;
						// Temperature in steps of 1/200: 5000 gives 25.0.
						status.Temperature = BitConverterBE.ToInt16(data, i) / 200.0f;
						i += 2;
						// VOC and NOx are read as signed tenths.
						status.Voc = BitConverterBE.ToInt16(data, i) / 10.0f;
						i += 2;
						status.Nox = BitConverterBE.ToInt16(data, i) / 10.0f;
					}
					break;
				case EnvironmentalSensorType.NoiseLevelSensor:
					{
						// Three single-byte noise readings in the order current, minimum, maximum.
						status.CurrentNoise = data[i++];
						status.MinNoise = data[i++];
						status.MaxNoise = data[i];
					}
					break;
			}
		}


		/// <summary>
		/// Single status object used by the property, GetData and DeserializeData; a decode only
		/// overwrites the fields of the chosen layout, so fields set by an earlier decode of
		/// another layout remain.
		/// </summary>
		private readonly EnvironmentalSensorStatus status = new EnvironmentalSensorStatus();
	}

	[Command(CommandTypes.Request, 0x08, 0x04, typeof(GetExtDIOConfigResponse), "GetExtDIOConfig")]
	public class GetExtDIOConfigRequest : Command
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x04, typeof(GetExtDIOConfigRequest), "GetExtDIOConfig")]
	public class GetExtDIOConfigResponse : Command
	{
		public ExtDIOFlags ExtDIODirections { get; set; }

		#region overrides
		public override byte[] GetData()
		{
			// One byte holds the direction flags.
			byte[] data = { (byte)this.ExtDIODirections };
			return (data);
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSizeMin(data, 1);
			this.ExtDIODirections = (ExtDIOFlags)data[0];
		}
		#endregion
	}

	/// <summary>
	/// Inherits GetExtDIOConfigResponse, so the set request carries the same one-byte direction
	/// payload.
	/// </summary>
	[Command(CommandTypes.Request, 0x08, 0x84, typeof(SetExtDIOConfigResponse), "SetExtDIOConfig", true)]
	public class SetExtDIOConfigRequest : GetExtDIOConfigResponse
	{
	}

	/// <summary>
	/// Empty acknowledgement with no payload fields.
	/// </summary>
	[Command(CommandTypes.Response, 0x08, 0x84, typeof(SetExtDIOConfigRequest), "SetExtDIOConfig")]
	public class SetExtDIOConfigResponse : Command
	{
	}

	[Command(CommandTypes.Request, 0x08, 0x05, typeof(GetExtDIOStatusResponse), "GetExtDIOStatus")]
	public class GetExtDIOStatusRequest : Command
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x05, typeof(GetExtDIOStatusRequest), "GetExtDIOStatus")]
	public class GetExtDIOStatusResponse : Command
	{
		public ExtDIOFlags ExtDIOStatus { get; set; }

		#region overrides
		public override byte[] GetData()
		{
			byte[] data = { (byte)this.ExtDIOStatus };
			return (data);
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSizeMin(data, 1);
			this.ExtDIOStatus = (ExtDIOFlags)data[0];
		}
		#endregion
	}

	[Command(CommandTypes.Request, 0x08, 0x07, typeof(GetExtDIOInitConfigResponse), "GetExtDIOInitConfig")]
	public class GetExtDIOInitConfigRequest : Command
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x07, typeof(GetExtDIOInitConfigRequest), "GetExtDIOInitConfig")]
	public class GetExtDIOInitConfigResponse : Command
	{
		public ExtDIOFlags Directions { get; set; }

		public ExtDIOFlags InitOutStatus { get; set; }

		public bool AutoConfigOutputType { get; set; }

		/// <summary>
		/// Fixed four-element array, one function byte per entry; being getter-only, its length
		/// cannot change, so GetData can index 0 to 3.
		/// </summary>
		public ExtDIOFunction[] Functions { get; } = new ExtDIOFunction[4];

		#region overrides
		public override byte[] GetData()
		{
			// The first byte merges the direction flags with bit 4 (0x10) for
			// AutoConfigOutputType: directions 0x03 with the flag set give 0x13.
			byte[] data =
			{
				(byte)((byte)this.Directions | (this.AutoConfigOutputType ? 0x10 : 0x00)),
				(byte)this.InitOutStatus,
				(byte)this.Functions[0],
				(byte)this.Functions[1],
				(byte)this.Functions[2],
				(byte)this.Functions[3]
			};
			return (data);
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSizeMin(data, 6);
			// Directions takes the whole first byte, and bit 4 is read again into
			// AutoConfigOutputType: 0x13 gives true.
			this.Directions = (ExtDIOFlags)data[0];
			this.AutoConfigOutputType = ((data[0] >> 4) & 0x01) == 1;
			this.InitOutStatus = (ExtDIOFlags)data[1];
			// Bytes 2 to 5 fill the four function slots in order.
			this.Functions[0] = (ExtDIOFunction)data[2];
			this.Functions[1] = (ExtDIOFunction)data[3];
			this.Functions[2] = (ExtDIOFunction)data[4];
			this.Functions[3] = (ExtDIOFunction)data[5];
		}
		#endregion
	}

	[Command(CommandTypes.Request, 0x08, 0x87, typeof(SetExtDIOInitConfigResponse), "SetExtDIOInitConfig", true)]
	public class SetExtDIOInitConfigRequest : GetExtDIOInitConfigResponse
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x87, typeof(SetExtDIOInitConfigRequest), "SetExtDIOInitConfig")]
	public class SetExtDIOInitConfigResponse : Command
	{
	}

	[Command(CommandTypes.Request, 0x08, 0x00, typeof(GetAvailableExtPeripheryResponse), "GetAvExtPeriphery")]
	public class GetAvailableExtPeripheryRequest : Command
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x00, typeof(GetAvailableExtPeripheryRequest), "GetAvExtPeriphery")]
	public class GetAvailableExtPeripheryResponse : Command
	{
		/// <summary>
		/// Sent and received as a single byte.
		/// </summary>
		public AvailableExtPeriphery AvailableExtPeriphery;
		public override byte[] GetData()
		{
			byte[] data = { (byte)AvailableExtPeriphery };
			return (data);
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSizeMin(data, 1);
			this.AvailableExtPeriphery = (AvailableExtPeriphery)data[0];
		}
	}

	[Command(CommandTypes.Request, 0x08, 0x0A, typeof(GetExtPeripheryHwFailureResponse), "GetExtPeripheryHWFailure")]
	public class GetExtPeripheryHwFailureRequest : Command
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x0A, typeof(GetExtPeripheryHwFailureRequest), "GetExtPeripheryHWFailure")]
	public class GetExtPeripheryHwFailureResponse : Command
	{
		public ExtPeripheryHwStatus ExtPeripheryHwStatus;

		public override byte[] GetData()
		{
			// Only the low byte of the status value is written.
			byte[] data = { (byte)(uint)ExtPeripheryHwStatus };
			return (data);
		}

		protected override void DeserializeData(byte[] data)
		{
			// Bytes are assembled least significant first: an empty payload yields 0, and 0x01,
			// 0x02 yield 0x0201.
			uint temp = 0;
			for (int i = 0; i < data.Length; ++i)
			{
				temp |= (uint)(data[i] << (i * 8));
			}
			this.ExtPeripheryHwStatus = (ExtPeripheryHwStatus)temp;
		}
	}

	/// <summary>
	/// Common base for the switch-mode commands; it adds nothing to Command.
	/// </summary>
	public abstract class ExtSwitchCommand : Command
	{
		#region constructors
		protected ExtSwitchCommand()
		{
			// empty implementation
		}
		#endregion
	}

	[Command(CommandTypes.Request, 0x08, 0x01, typeof(GetExtSwitchModeResponse), "GetExtSwitchMode")]
	public class GetExtSwitchModeRequest : ExtSwitchCommand
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x01, typeof(GetExtSwitchModeRequest), "GetExtSwitchMode")]
	public class GetExtSwitchModeResponse : ExtSwitchCommand
	{
		public ExtSwitchMode Mode { get; set; }

		public ExtSwitchConfig Config { get; set; }

		#region overrides
		public override byte[] GetData()
		{
			// A mode byte plus a 16-bit config gives three bytes; BinaryWriter writes the ushort
			// little-endian.
			var stream = new MemoryStream(3);
			var writer = new BinaryWriter(stream);

			writer.Write((byte)Mode);
			writer.Write((ushort)Config);

			return (stream.ToArray());
		}

		protected override void DeserializeData(byte[] data)
		{
			// BinaryReader reads the same little-endian order GetData writes; bytes past the third
			// are ignored.
			AssertDataSizeMin(data, 3);

			var stream = new BinaryReader(new MemoryStream(data, false));
			this.Mode = (ExtSwitchMode)stream.ReadByte();
			this.Config = (ExtSwitchConfig)stream.ReadUInt16();
		}
		#endregion
	}

	/// <summary>
	/// Reuses the three-byte mode and config layout of GetExtSwitchModeResponse.
	/// </summary>
	[Command(CommandTypes.Request, 0x08, 0x81, typeof(SetExtSwitchModeResponse), "SetExtSwitchMode", true)]
	public class SetExtSwitchModeRequest : GetExtSwitchModeResponse
	{
	}

	[Command(CommandTypes.Response, 0x08, 0x81, typeof(SetExtSwitchModeRequest), "SetExtSwitchMode")]
	public class SetExtSwitchModeResponse : ExtSwitchCommand
	{
	}

}
