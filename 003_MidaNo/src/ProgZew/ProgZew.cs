using System;

namespace ProgZew
{
    /// <summary>
    /// Insertion parameters of a block: rotation and the X, Y, Z scales.
    /// </summary>
    public class ACAD_block_params
    {
        public string Obrot;
        public double skalaX;
        public double skalaY;
        public double skalaZ;
    }

    /// <summary>
    /// The route to a CAD program running beside the desktop program.
    /// </summary>
    public class ProgZew
    {
        public bool ACAD_Started()
        {
            throw new NotImplementedException();
        }

        public bool SendToACAD(string filepath, ACAD_block_params pars)
        {
            throw new NotImplementedException();
        }

        public static ACAD_block_params GetBlockParametersFromRegistry()
        {
            throw new NotImplementedException();
        }

        public bool ProgramUruchomiony(string program, ref IntPtr okno)
        {
            throw new NotImplementedException();
        }

        public void SendToRevit(ref IntPtr okno, ref string filepath)
        {
            throw new NotImplementedException();
        }
    }
}
