/*
 * Two plain holders of double fields, with every field set to 0.0 by its constructor. Callers fill
 * the fields one at a time and read them back; neither class computes anything.
 */
namespace LogHandlerSpO2
{
    /// <summary>
    /// Holds fourteen doubles in two sets, dataX and data2X, each with index 1 and 2, plus two
    /// impulse values.
    /// </summary>
    public class ADPDCLUpdateGraphData
    {
        public double dataDark1;
        public double dataSignal1;
        public double dataLit1;

        public double dataDark2;
        public double dataSignal2;
        public double dataLit2;

        public double data2Dark1;
        public double data2Signal1;
        public double data2Lit1;

        public double data2Dark2;
        public double data2Signal2;
        public double data2Lit2;

        public double dataImpulse1;
        public double dataImpulse2;

        public ADPDCLUpdateGraphData()
        {
            dataDark1 = 0.0;
            dataSignal1 = 0.0;
            dataLit1 = 0.0;

            dataDark2 = 0.0;
            dataSignal2 = 0.0;
            dataLit2 = 0.0;

            data2Dark1 = 0.0;
            data2Signal1 = 0.0;
            data2Lit1 = 0.0;

            data2Dark2 = 0.0;
            data2Signal2 = 0.0;
            data2Lit2 = 0.0;

            dataImpulse1 = 0.0;
            dataImpulse2 = 0.0;
        }
    }

    /// <summary>
    /// Holds ten doubles: four channels in each of slots A and B, plus one sum per slot.
    /// </summary>
    public class ADPDUpdateGraphData
    {
        public double CH1_A;
        public double CH2_A;
        public double CH3_A;
        public double CH4_A;
        public double CH1_B;
        public double CH2_B;
        public double CH3_B;
        public double CH4_B;
        public double SUM_SLOTA;
        public double SUM_SLOTB;

        public ADPDUpdateGraphData()
        {
            CH1_A = 0.0;
            CH2_A = 0.0;
            CH3_A = 0.0;
            CH4_A = 0.0;
            CH1_B = 0.0;
            CH2_B = 0.0;
            CH3_B = 0.0;
            CH4_B = 0.0;
            SUM_SLOTA = 0.0;
            SUM_SLOTB = 0.0;
        }
    }
}
