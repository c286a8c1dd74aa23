// Stand-in for the maker's T2 message library (TORREBEX.Communication), which can't be had.
// The byte layout is this stand-in's own, small enough to write by hand (numbers big-endian):
//
//   message := item*                       items run to the end of the buffer
//   item    := tag:u16 count:u8 value*count
//   value   := length:u16 byte*length      text and numbers are UTF-8 text
//
// Tag 1 holds the packet type (0 REQ, 1 REV, 2 ACK, 3 ERR), tag 2 the function id, tag 3 the
// trace id and tag 4 the message body, which T2UnPacker reads (its layout is in T2UnPacker.cs).
// Other tags are free. A buffer that ends inside an item keeps the items before it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace TORREBEX.Communication
{
    public interface IT2TagItem
    {
        int Tag { get; }

        int GetCount();

        string GetString(int index);

        int GetInt(int index);

        int GetRawDataLen(int index);
    }

    public interface IT2ESBMessage
    {
        /// <summary>The whole message; setting it parses the message.</summary>
        byte[] MsgBuffer { get; set; }

        /// <summary>The body (tag 4), or null when the message has none.</summary>
        byte[] MsgBody { get; }

        byte PacketType { get; }

        int FunctionID { get; }

        string TraceID { get; }

        /// <summary>Starts a walk over the tag items from the first.</summary>
        void BeginTour();

        /// <summary>The item at the walk's position, or null past the last; moveNext steps on.</summary>
        IT2TagItem GetItem(bool moveNext);

        /// <summary>Whether the tag is there with at least one value.</summary>
        bool IsExist(int tag);

        byte[] GetInternalBuffer();
    }

    public class T2ESBMessage : IT2ESBMessage
    {
        private const int PacketTypeTag = 1;
        private const int FunctionIdTag = 2;
        private const int TraceIdTag = 3;
        private const int BodyTag = 4;

        private byte[] _buffer;
        private readonly List<TagItem> _items = new List<TagItem>();
        private int _tour;

        public byte[] MsgBuffer
        {
            get { return _buffer; }
            set
            {
                _buffer = value;
                _items.Clear();
                _tour = 0;
                int pos = 0;
                while (value != null && pos + 3 <= value.Length)
                {
                    var item = new TagItem((value[pos] << 8) | value[pos + 1]);
                    int count = value[pos + 2];
                    pos += 3;
                    for (int i = 0; i < count; i++)
                    {
                        if (pos + 2 > value.Length) return;
                        int length = (value[pos] << 8) | value[pos + 1];
                        pos += 2;
                        if (pos + length > value.Length) return;
                        byte[] data = new byte[length];
                        Array.Copy(value, pos, data, 0, length);
                        item.Values.Add(data);
                        pos += length;
                    }
                    _items.Add(item);
                }
            }
        }

        public byte[] MsgBody
        {
            get
            {
                TagItem body = Find(BodyTag);
                return body == null ? null : body.Values[0];
            }
        }

        public byte PacketType
        {
            get
            {
                byte type;
                return byte.TryParse(Text(PacketTypeTag), NumberStyles.None, CultureInfo.InvariantCulture, out type) ? type : (byte)0;
            }
        }

        public int FunctionID
        {
            get
            {
                int id;
                return int.TryParse(Text(FunctionIdTag), NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id : 0;
            }
        }

        public string TraceID
        {
            get { return Text(TraceIdTag); }
        }

        public void BeginTour()
        {
            _tour = 0;
        }

        public IT2TagItem GetItem(bool moveNext)
        {
            if (_tour >= _items.Count) return null;
            TagItem item = _items[_tour];
            if (moveNext) _tour++;
            return item;
        }

        public bool IsExist(int tag)
        {
            return Find(tag) != null;
        }

        public byte[] GetInternalBuffer()
        {
            return _buffer;
        }

        private TagItem Find(int tag)
        {
            return _items.Find(i => i.Tag == tag && i.Values.Count > 0);
        }

        private string Text(int tag)
        {
            TagItem item = Find(tag);
            return item == null ? null : item.GetString(0);
        }

        private class TagItem : IT2TagItem
        {
            public readonly List<byte[]> Values = new List<byte[]>();

            public TagItem(int tag)
            {
                Tag = tag;
            }

            public int Tag { get; private set; }

            public int GetCount()
            {
                return Values.Count;
            }

            public string GetString(int index)
            {
                return Encoding.UTF8.GetString(Values[index]);
            }

            public int GetInt(int index)
            {
                return int.Parse(GetString(index), CultureInfo.InvariantCulture);
            }

            public int GetRawDataLen(int index)
            {
                return Values[index].Length;
            }
        }
    }
}
