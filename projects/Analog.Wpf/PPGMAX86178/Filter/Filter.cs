/*
 * Builds per-sample digital filters and loads filter settings from a JSON file. Each filter
 * follows the IFilter contract: CreateFilter sets it up once, then ProcessSample is called for
 * every incoming sample and returns the filtered value. The lowpass filter wraps a MathNet finite
 * impulse response filter, and the moving-average filter builds its own equal-weight FIR taps.
 * FilterPropertyClass is one shared instance whose InitFilterProperty empties its list and refills
 * it from the file, one JSON object per line.
 */
using MathNet.Filtering;
using MathNet.Filtering.FIR;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PPGMAX86178
{
    /// <summary>
    /// Values run from MOVING_AVG at 0 to NONE at 7, in declaration order.
    /// </summary>
    public enum FILTER_PASSTYPE
    {
        MOVING_AVG,
        DELAY,
        BPF,
        LPF,
        BSF,
        HPF,
        BIQUAD,
        NONE
    }
}

namespace PPGMAX86178.Filter
{

    public interface IFilter
    {
        /// <summary>
        /// Each implementation reads only the arguments it needs, and SampleRate and both cutoffs
        /// default to 0.
        /// </summary>
        void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0);
        double ProcessSample(double Sample);
    }

    class FilterPropertyClass
    {
        #region Filter property(FilterProperty.json) Class object & constructor
        /// <summary>
        /// The path is built from the application base directory. If the file is absent, the list
        /// stays empty.
        /// </summary>
        readonly string Json_FilterPropertyPath = AppContext.BaseDirectory + "etc\\FilterConfig\\FilterProperty.json";
        public List<FilterProperty_RootObject> FilterPropertyList = new List<FilterProperty_RootObject>();

        public static FilterPropertyClass Instance => m_instance;

        private static readonly FilterPropertyClass m_instance = new FilterPropertyClass();

        /// <summary>
        /// Clearing first makes repeated calls replace entries rather than append them. The parse
        /// result is discarded, so a failed load keeps any lines read before the failure.
        /// </summary>
        public void InitFilterProperty()
        {
            Clear_FilterPropertyList();
            _ = Parse_FilterProperty(Json_FilterPropertyPath);
        }

        public class FilterProperty_RootObject
        {
            public FilterProperty FilterProperty { get; set; }
        }

        /// <summary>
        /// All fields stay as the strings found in the JSON, and nothing here turns the frequencies
        /// into numbers.
        /// </summary>
        public class FilterProperty
        {
            public string FilterName { get; set; }
            public string PassType { get; set; }
            public string LowFrequency_3db { get; set; }
            public string HighFrequency_3db { get; set; }
        }

        /// <summary>
        /// Returns false when the file is missing or when a line fails to deserialize, and in that
        /// case it stops at that line while earlier entries remain. An exception thrown while
        /// opening or reading is logged and the method still returns true.
        /// </summary>
        private bool Parse_FilterProperty(string file_Name)
        {
            string JsonLine;

            try
            {
                if (!File.Exists(file_Name))
                {
                    return false;
                }
                else
                {
                    // read Json file
                    using (StreamReader fileContents = new StreamReader(file_Name))
                    {
                        while ((JsonLine = fileContents.ReadLine()) != null)
                        {
                            if (!Populate_filterPropertyList(JsonLine))
                            {
                                Console.WriteLine("Invalid file or end of file reached");
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_FilterProperty API = " + ex);
            }

            return true;
        }

        /// <summary>
        /// Only lines containing the text "FilterProperty" are deserialized. Any other line,
        /// including a blank one, is skipped.
        /// </summary>
        private bool Populate_filterPropertyList(string JsonLine)
        {
            try
            {
                // check if the FilterProperty Json string exists
                if (!JsonLine.Contains("FilterProperty"))
                {
                    return true;
                }

                if (JsonLine != "")
                {
                    FilterProperty_RootObject myDeserializedClass = JsonConvert.DeserializeObject<FilterProperty_RootObject>(JsonLine);
                    FilterPropertyList.Add(myDeserializedClass);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Populate_FilterPropertyList API = " + ex);
            }

            return false;
        }

        private void Clear_FilterPropertyList()
        {
            if (FilterPropertyList != null)
            {
                FilterPropertyList.Clear();
            }
        }
        #endregion
    }

    public class LPF : IFilter
    {
        private OnlineFilter lpfFilter;

        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // A negative tap count is clamped to zero before it reaches the library.
            if (TapCount < 0)
            {
                TapCount = 0;
            }

            // CutOffLow serves as the lowpass cutoff, and CutOffHigh is not read.
            lpfFilter = OnlineFilter.CreateLowpass(ImpulseResponse.Finite, SampleRate, CutOffLow, TapCount);
        }

        public double ProcessSample(double Sample)
        {
            // Before CreateFilter has run, every sample yields 0.
            if (lpfFilter != null)
            {
                return lpfFilter.ProcessSample(Sample);
            }

            return 0;
        }
    }

    public class MovingAverageFilter : IFilter
    {
        private List<double> coefficients;
        OnlineFirFilter MAfilter;

        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            try
            {
                // A window of zero or less is rejected. The exception is caught below and only
                // logged, so the filter keeps whatever state it had before.
                if (TapCount <= 0)
                {
                    throw new InvalidDataException("Sliding average window size was less or equal to 0.");
                }

                coefficients = new List<double>();
                // Equal weights of 1/TapCount make the output the mean of the last TapCount
                // inputs. For example, with TapCount 4 each tap is 0.25.
                for (int i = 0; i < TapCount; i++)
                {
                    //Calculate taps
                    coefficients.Add(1.0 / TapCount);
                }

                MAfilter = new OnlineFirFilter(coefficients);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CreateCoefficient API = " + ex);
            }

        }

        /// <summary>
        /// A successful CreateFilter must come first, because the filter field is used here without
        /// a check.
        /// </summary>
        public double ProcessSample(double Sample)
        {
            return MAfilter.ProcessSample(Sample);
        }
    }
}
