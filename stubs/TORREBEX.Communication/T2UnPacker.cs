// Stand-in for the maker's T2 body unpacker (TORREBEX.Communication), which can't be had.
// The body layout is this stand-in's own (numbers big-endian, text UTF-8):
//
//   body   := version:u8 setCount:u8 set*setCount     version 1 or 2
//   set    := columnCount:u8 column*columnCount rowCount:u16 row*rowCount
//   column := type:u8 nameLength:u8 name               type 'S' text, 'I' int, 'R' raw bytes
//   row    := value*columnCount, value := length:u16 byte*length
//
// Each record set becomes one DataTable; an 'R' column is a byte[] column, whose cells may hold
// nested bodies of the same layout. A missing body throws T2EsbMessageException, a malformed one
// T2UnPackerException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace TORREBEX.Communication
{
    public interface IT2UnPacker
    {
        int PackerVersion { get; }

        /// <summary>Adds one table per record set to dataSet, or to a new DataSet when it is null.</summary>
        DataSet ToDataSet(DataSet dataSet);
    }

    public class T2UnPacker : IT2UnPacker
    {
        private readonly byte[] _body;
        private readonly List<DataTable> _sets = new List<DataTable>();
        private int _pos;

        public T2UnPacker(byte[] body)
        {
            if (body == null) throw new T2EsbMessageException("The message has no body.");
            _body = body;
            PackerVersion = Byte();
            if (PackerVersion != 1 && PackerVersion != 2)
                throw new T2UnPackerException("Unknown packer version " + PackerVersion + ".");
            int setCount = Byte();
            for (int s = 0; s < setCount; s++)
            {
                var table = new DataTable();
                int columnCount = Byte();
                for (int c = 0; c < columnCount; c++)
                {
                    char type = (char)Byte();
                    string name = Encoding.UTF8.GetString(Bytes(Byte()));
                    table.Columns.Add(name, type == 'S' ? typeof(string) : type == 'I' ? typeof(int) : type == 'R' ? typeof(byte[])
                        : throw new T2UnPackerException("Unknown column type '" + type + "'."));
                }
                int rowCount = (Byte() << 8) | Byte();
                for (int r = 0; r < rowCount; r++)
                {
                    DataRow row = table.NewRow();
                    foreach (DataColumn column in table.Columns)
                    {
                        byte[] value = Bytes((Byte() << 8) | Byte());
                        if (column.DataType == typeof(byte[]))
                            row[column] = value;
                        else if (column.DataType == typeof(string))
                            row[column] = Encoding.UTF8.GetString(value);
                        else if (int.TryParse(Encoding.UTF8.GetString(value), NumberStyles.Integer, CultureInfo.InvariantCulture, out int number))
                            row[column] = number;
                        else
                            throw new T2UnPackerException("Column '" + column.ColumnName + "' holds no number.");
                    }
                    table.Rows.Add(row);
                }
                _sets.Add(table);
            }
        }

        public int PackerVersion { get; private set; }

        public DataSet ToDataSet(DataSet dataSet)
        {
            DataSet result = dataSet ?? new DataSet();
            foreach (DataTable set in _sets)
                result.Tables.Add(set.Copy());
            return result;
        }

        private int Byte()
        {
            return Bytes(1)[0];
        }

        private byte[] Bytes(int count)
        {
            if (_pos + count > _body.Length) throw new T2UnPackerException("The body ends too early.");
            byte[] bytes = new byte[count];
            Array.Copy(_body, _pos, bytes, 0, count);
            _pos += count;
            return bytes;
        }
    }
}
