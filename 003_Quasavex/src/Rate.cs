/*
 * Turns elapsed time into a charge as one flat amount, straight hourly proration, or rounding up
 * to whole blocks per hour; the XML properties mirror the ignored fields as attributes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Quasavex
{
	[Serializable]
	public class Rate : IDuplicatable<Rate>
	{
		public static readonly Rate Blank = new Rate{ HourlyCharge = 0, BlocksPerHour = null };

		[XmlIgnore]
		public double HourlyCharge = 0;
		[XmlIgnore]
		public double? BlocksPerHour = null;
		[XmlIgnore]
		public bool Fixed;
		[XmlIgnore]
		public string Name;
		[XmlIgnore]
		public string Symbol = Lib.Culture.NumberFormat.CurrencySymbol;

		/// <summary>
		/// The getter returns null when there are no blocks, so the attribute is left out.
		/// </summary>
		[XmlAttribute("blocks")]
		public string BlocksPerHourXml { get { return BlocksPerHour == null ? null : BlocksPerHour.ToString(); } set { BlocksPerHour = double.Parse(value); } }
		[XmlAttribute("charge")]
		public double HourlyChargeXml { get { return HourlyCharge; } set { HourlyCharge = value; } }
		[XmlAttribute("fixed")]
		public bool FixedXml { get { return Fixed; } set { Fixed = value; } }
		[XmlAttribute("name")]
		public string NameXml { get { return Name; } set { Name = value; } }
		[XmlAttribute("symbol")]
		public string SymbolXml { get { return Symbol; } set { Symbol = value; } }

		public TimeSpan ApplicableTime(TimeSpan timeSpan)
		{
			// With 4 blocks per hour, 50 minutes gives ceil(3.33) = 4 blocks, so one hour.
			if (this.BlocksPerHour == null)
				return timeSpan;
			else
				return TimeSpan.FromHours(Math.Ceiling(timeSpan.TotalHours * BlocksPerHour.Value) / BlocksPerHour.Value);
		}

		public double ChargeFor(TimeSpan timeSpan)
		{
			// A fixed rate charges HourlyCharge once, whatever the time span.
			if (this.Fixed)
				return HourlyCharge;
			else
				if (this.BlocksPerHour == null)
					return timeSpan.TotalHours * HourlyCharge;
				else
				{
					// Each started block costs HourlyCharge / BlocksPerHour: at 60 an hour in 4
					// blocks, 50 minutes charges 4 × 15 = 60.
					if (this.BlocksPerHour.Value > 0)
						return Math.Ceiling(timeSpan.TotalHours * BlocksPerHour.Value) * (HourlyCharge / BlocksPerHour.Value);
					else
						throw new Exception("BlocksPerHour must be a positive number");
				}
		}

		public Rate Duplicate() => (Rate)MemberwiseClone();

		public override string ToString() => Name;
	}
}
