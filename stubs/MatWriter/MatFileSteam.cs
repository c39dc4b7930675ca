// Stand-in for the MatWriter library (MatFileSteam) that no registry serves: only the members this program calls.
// It writes a Level 5 MAT-file (MATLAB 5.0 MAT-file format, little-endian) holding one double matrix named "data":
// one matrix row per Write call, one column per value. Rows go to the file as they come (row by row); Close turns
// them into MATLAB's column order, fills in the sizes and closes the stream.
using System;
using System.IO;
using System.Text;

namespace MatWriter
{
    public class MatFileSteam
    {
        private const int miINT8 = 1, miINT32 = 5, miUINT32 = 6, miDOUBLE = 9, miMATRIX = 14;
        private const int mxDOUBLE_CLASS = 6;
        private const int HeaderSize = 128;
        // miMATRIX tag (8) + array flags (16) + dimensions (16) + name "data" in the small-element form (8) + data tag (8).
        private const int MatrixHeaderSize = 56;

        private readonly FileStream stream;
        private readonly BinaryWriter writer;
        private long rows;
        private int columns;

        /// <summary>Starts a MAT-file on the stream, which this object now owns.</summary>
        public MatFileSteam(FileStream stream)
        {
            this.stream = stream;
            writer = new BinaryWriter(stream);
            string text = "MATLAB 5.0 MAT-file, Platform: PCWIN64, Created on: " + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture);
            writer.Write(Encoding.ASCII.GetBytes(text.PadRight(116)));
            writer.Write(new byte[8]);                   // subsystem data offset: none
            writer.Write((short)0x0100);                 // version
            writer.Write(Encoding.ASCII.GetBytes("IM")); // endian indicator: little-endian
            WriteMatrixHeader();
        }

        /// <summary>Adds one row; the first row sets the number of columns (the recorder writes rows of one length).</summary>
        public void Write(double[] row)
        {
            lock (writer)
            {
                if (rows == 0)
                {
                    columns = row.Length;
                }
                foreach (double value in row)
                {
                    writer.Write(value);
                }
                rows++;
            }
        }

        /// <summary>Puts the values in column order, writes the sizes and closes the file.</summary>
        public void Close()
        {
            lock (writer)
            {
                writer.Flush();
                var values = new double[rows * columns];
                stream.Position = HeaderSize + MatrixHeaderSize;
                var reader = new BinaryReader(stream);
                for (long i = 0; i < values.LongLength; i++)
                {
                    values[i] = reader.ReadDouble();
                }
                stream.Position = HeaderSize;
                WriteMatrixHeader();
                for (int c = 0; c < columns; c++)
                {
                    for (long r = 0; r < rows; r++)
                    {
                        writer.Write(values[r * columns + c]);
                    }
                }
                writer.Close();
            }
        }

        private void WriteMatrixHeader()
        {
            long dataBytes = rows * columns * 8;
            writer.Write(miMATRIX);
            writer.Write((int)(MatrixHeaderSize - 8 + dataBytes));
            writer.Write(miUINT32);
            writer.Write(8);
            writer.Write(mxDOUBLE_CLASS);                // array flags: class double, real, not global/logical
            writer.Write(0);
            writer.Write(miINT32);
            writer.Write(8);
            writer.Write((int)rows);
            writer.Write(columns);
            writer.Write((4 << 16) | miINT8);            // small element: 4 bytes of miINT8
            writer.Write(Encoding.ASCII.GetBytes("data"));
            writer.Write(miDOUBLE);
            writer.Write((int)dataBytes);
        }
    }
}
