/*
 * Static helpers used across the application: drawing text over random lines into an image, random
 * uppercase text, culture-specific file lookup, literal and case-insensitive replacement,
 * prefix/postfix extraction, reversible hex encodings of strings, renaming of src attributes in
 * HTML, DataSet/XML round trips, and parsing of "name=value;" lists into dictionaries or combo-box
 * items. Most methods stand alone. The short overloads of Hodnota and ParseString call their
 * fuller versions, and UfEncodeStrLen feeds UfEncodeStrPwd. UfEncodeStrPwd and UfDecodeStr share
 * the static coding switch and the same constants, so one reads back what the other wrote.
 * EncodeStr and DecodeStr form a separate pair keyed by a caller-supplied password.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;

public static class Global_Fun_Web
{
    //
    // metoda: GenPicture - Generuje obrázek s textem
    public static Image GenPicture(string text, Point size)
    {
        // Each character gets one of these fonts and one of the brushes at random, and the brushes
        // also colour the background lines.
        string[] randomFonts = { "Verdana", "Arial", "Courier", "Times New Roman" };

        Brush[] colorBrushes = { Brushes.SeaShell, Brushes.Red, Brushes.LightPink, Brushes.GreenYellow, Brushes.YellowGreen };

        MemoryStream mstream = new MemoryStream();
        // The bitmap is size.Y wide and size.X high, and every coordinate below follows that swap:
        // x values range over size.Y, y values over size.X, and the font size is half of size.X.
        // For size (40, 120) the image is 120 by 40 with 20-point letters. It is saved to BMP and
        // reloaded, so drawing happens on an image read from mstream.
        Bitmap oldBitmap = new Bitmap(size.Y, size.X);
        oldBitmap.Save(mstream, System.Drawing.Imaging.ImageFormat.Bmp);
        oldBitmap.Dispose();
        mstream.Flush();
        // Rewinding is needed because Image.FromStream reads from the stream's current position.
        mstream.Position = 0;

        Image newImage = Image.FromStream(mstream);
        Graphics graphics = Graphics.FromImage(newImage);
        int font_pos = 0;

        Random random = new Random();

        //
        // Vykreslení pozadí - čáry
        for (int i = 0; i < 10; ++i)
        {
            using (Pen linepen = new Pen(colorBrushes[random.Next(colorBrushes.Length)], 1.5F))
            {
                // Each line starts in the left quarter of the width and ends in the right quarter,
                // with both heights random.
                graphics.DrawLine(linepen, random.Next(size.Y / 4), random.Next(size.X), size.Y - random.Next(size.Y / 4), size.X - random.Next(size.X));
            }
        }

        foreach (char c in text)
        {
            using (Font newFont = new Font(randomFonts[random.Next(randomFonts.Length)], size.X * 0.5F, FontStyle.Bold))
            {
                // Letters go left to right, and font_pos advances by each measured width plus one
                // pixel, so text wider than the image is cut off at the right edge. Each glyph's
                // top is placed randomly between -4 and size.X / 4 - 5.
                graphics.DrawString(c.ToString(), newFont, colorBrushes[random.Next(colorBrushes.Length)], 1 + font_pos, random.Next(size.X / 4) - 4);
                //
                // Meření šířky vstaveného znaku 
                SizeF charSize = graphics.MeasureString(c.ToString(), newFont);
                font_pos += (int)charSize.Width + 1;
            }

        }

        graphics.Dispose();
        //
        // newImage se stále čte z mstream, proto se ukládá do vlastního streamu
        MemoryStream pictureStream = new MemoryStream();
        newImage.Save(pictureStream, System.Drawing.Imaging.ImageFormat.Bmp);
        newImage.Dispose();
        // The returned image is built from pictureStream, which must stay open because a GDI+
        // image needs its source stream for its lifetime; the caller owns the returned Image.
        pictureStream.Position = 0;
        return Image.FromStream(pictureStream);
    }
    //
    // metoda: GenText
    public static string GenText(int length)
    {
        string newStr = "";
        Random random = new Random();
        for (int i = 0; i < length; ++i)
        {
            // 65 + Next(23) gives code points 65 to 87, so only 'A' through 'W' appear. A length
            // of 0 or less returns an empty string.
            newStr += char.ConvertFromUtf32(65 + random.Next(23));
        }
        return newStr;
    }
    /// <summary>
    /// Hledání path dle kultury
    /// </summary>
    /// <param name="rootPath">nadřazená složka</param>
    /// <param name="fileName">název souboru</param>
    /// <param name="culture">kultura</param>
    public static string GetResourceFilePath(string rootPath, string fileName, string culture)
    {
        // Parts are joined by plain concatenation, so rootPath must end with a separator. For
        // "res\", "a.xml" and "cs" it tries "res\cs\a.xml" as given, then the full path of
        // "res\a.xml", and returns null when neither exists.
        string ret = rootPath + culture + "\\" + fileName;
        if (File.Exists(ret))
        {
            return ret;
        }
        else
        {
            ret = System.IO.Path.GetFullPath(rootPath + fileName);
            if (File.Exists(ret))
            {
                return System.IO.Path.GetFullPath(rootPath + fileName);
            }
            else
            {
                return null;
            }
        }
    }
    //
    // metoda: ReplaceStr
    public static string ReplaceStr(string text, string name, string value, StringComparison stringComparison)
    {
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(name))
        {
            return text;
        }
        // Matching is literal with the given comparison, and value must not be null.
        // ReplaceStr("aXbx", "x", "yx", OrdinalIgnoreCase) replaces at 1 to get "ayxbx", searches
        // from 3, replaces at 4 to get "ayxbyx", then finds nothing from 6.
        int position = text.IndexOf(name, stringComparison);
        while (position >= 0)
        {
            text = text.Remove(position, name.Length);
            text = text.Insert(position, value);
            //
            // hledá se až za vloženou hodnotou, aby se nenašla znovu
            position = text.IndexOf(name, position + value.Length, stringComparison);
        }
        return text;
    }
    //
    // metoda: ReplaceStrEx
    public static string ReplaceStrEx(string original, string pattern, string replacement)
    {
        int i = 0, start, count = 0;
        int j = i;
        start = i;
        count = i;
        // Matching uses upper-cased copies, but characters are copied from original, so unmatched
        // text keeps its case.
        string
            textUpper = original.ToUpper(),
            patternUpper = pattern.ToUpper();
        // The buffer allows for the most matches original could hold, Length / pattern.Length,
        // each growing the text by the length difference. For "aXbX", pattern "x" and replacement
        // "yy" that is 4 / 1 * 1 = 4 extra chars, 8 in all, and the result is "ayybyy".
        int lenghtDif = original.Length / pattern.Length * (replacement.Length - pattern.Length);
        char[] returnBytes = new char[original.Length + Math.Max(0, lenghtDif)];

        while ((j = textUpper.IndexOf(patternUpper, start)) != -1)
        {
            for (i = start; i < j; ++i) returnBytes[count++] = original[i];
            for (i = 0; i < replacement.Length; ++i) returnBytes[count++] = replacement[i];
            start = j + pattern.Length;
        }
        // start is still 0 only when nothing matched, and then original is returned as is.
        if (start == 0) return original;
        for (i = start; i < original.Length; ++i) returnBytes[count++] = original[i];
        return new string(returnBytes, 0, count);
    }
    //
    // metoda: Hodnota
    public static string Hodnota(string text, string preFix, string postFix, StringComparison stringComparison)
    {
        int positionOut = 0;
        // Same as the overload below, with the position thrown away.
        return Hodnota(text, preFix, postFix, stringComparison, out positionOut);
    }
    //
    // metoda: Hodnota
    public static string Hodnota(string text, string preFix, string postFix, StringComparison stringComparison, out int possition)
    {
        // Null or empty text gives null with possition -1, unlike the text.Length set when a match
        // fails.
        if (string.IsNullOrEmpty(text))
        {
            possition = -1;
            return null;
        }
        int begin = text.IndexOf(preFix, stringComparison);
        int end = text.Length;
        // A null postFix takes everything after preFix up to the end of text.
        if (postFix != null)
        {
            if (begin >= 0) end = text.IndexOf(postFix, begin + preFix.Length, stringComparison);
        }
        // For "a[bc]d" with "[" and "]": begin 1, end 4, result "bc", possition 5. That is end +
        // 1, just after the postFix's first character, where a caller can resume scanning. When
        // preFix or postFix is missing, possition becomes text.Length and null is returned.
        if (begin >= 0 && end != -1 && end > begin)
        {
            begin += preFix.Length;
            possition = end + 1;
            return text.Substring(begin, end - begin);
        }
        else
        {
            possition = text.Length;
            return null;
        }
    }
    //
    // field: coding
    public static bool coding = true;
    //
    // metoda: UfEncodeStrLen
    public static string UfEncodeStrLen(string str, int len)
    {
        string pwd = "";
        Random rnd = new Random();
        for (int i = 0; i < len; i++)
        {
            // The random password holds len chars with codes 0 to 255, so each fits the single
            // byte the encoder keeps per password char.
            pwd += (char)rnd.Next(256);
        }
        return UfEncodeStrPwd(str, pwd);
    }
    //
    // metoda: UfEncodeStrPwd
    public static string UfEncodeStrPwd(string str, string password)
    {
        //
        // kvůli NULL hodnotám
        if (str == null)
        {
            return null;
        }
        //
        // pokud není kódování zapnuté
        if (!coding)
        {
            return str;
        }
        // The output is uppercase hex, two digits per byte: a 4-byte header, then each password
        // char, then each UTF-8 byte of str. Every value is reduced modulo 256 by the byte casts.
        string retStr = "";
        byte[] bytesIn;
        byte pwd_pos = 0;
        //
        // klič
        byte code = (byte)23;
        byte codeplus = (byte)253;
        Random rnd = new Random();
        //
        // výpočet offsetu pro heslo
        pwd_pos = (byte)rnd.Next(password.Length);
        //
        // náhodný offset heslo
        byte x0 = (byte)rnd.Next(256);
        // The header bytes are x0; 1 + x0 + code, which UfDecodeStr checks to recognise the
        // format; start index + codeplus; and password length + x0 + code + codeplus. A password
        // longer than 255 chars cannot be described by that one length byte.
        retStr = String.Format("{0:X2}", x0) + String.Format("{0:X2}", (byte)(1 + x0 + code)) + String.Format("{0:X2}", (byte)(pwd_pos + codeplus)) + String.Format("{0:X2}", (byte)(password.Length + x0 + code + codeplus));
        for (int i = 0; i < password.Length; i++)
        {
            // Each password char is shifted by x0 + code + i * codeplus, and only its low byte is
            // kept.
            retStr += String.Format("{0:X2}", (byte)(password[i] + (x0 + code + i * codeplus)));
        }
        // xyz starts at the hex length written so far, 8 + 2 * password.Length (12 for a 2-char
        // password). It grows by 2 per byte, so it always equals the output index of the current
        // byte's hex, which UfDecodeStr uses as i in the same formula.
        int xyz = retStr.Length;
        bytesIn = Encoding.UTF8.GetBytes(str);
        foreach (byte b in bytesIn)
        {
            retStr += String.Format("{0:X2}", (byte)(b + password[pwd_pos] + x0 + codeplus + code * pwd_pos * xyz));
            pwd_pos++;
            xyz += 2;
            if (pwd_pos >= password.Length)
            {
                pwd_pos = 0;
            }
        }
        return retStr;
    }
    //
    // metoda: UfDecodeStr
    public static string UfDecodeStr(string str)
    {
        //
        // kvůli NULL hodnotám
        if (str == null)
        {
            return null;
        }
        //
        // pokud není kódování zapnuté
        if (!coding)
        {
            return str;
        }
        String retStr = "";
        byte parseByte = 0;
        byte adder = 0;
        byte pwd_pos = 0;
        byte x0;
        byte code = (byte)23;
        byte codeplus = (byte)253;
        string pwd = "";

        if (str.Length <= 4)
        {
            return "";
        }
        // The pok results are not checked, so a pair that is not hex parses as 0.
        bool pok = byte.TryParse(str.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out x0);
        pok = byte.TryParse(str.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out adder);
        // The check byte must come back as 1, otherwise the input is not in UfEncodeStrPwd's
        // format and an empty string is returned.
        adder -= (byte)(x0 + code);
        if (adder != 1)
        {
            return "";
        }
        pok = byte.TryParse(str.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out parseByte);
        // parseByte receives the password start index, and the variable named pwd_pos receives the
        // password length, the reverse of their roles in UfEncodeStrPwd.
        parseByte -= codeplus;
        pok = byte.TryParse(str.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out pwd_pos);
        pwd_pos -= (byte)(x0 + code + codeplus);
        byte newByte;
        for (int i = 0; i < pwd_pos; i++)
        {
            pok = byte.TryParse(str.Substring(8 + i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out newByte);
            pwd += (char)(newByte - (x0 + code + i * codeplus));
        }
        // posOut has the same starting value xyz had in UfEncodeStrPwd, so i in the loop below
        // matches xyz byte for byte.
        int posOut = 8 + pwd.Length * 2;
        byte[] bytesIn = new byte[(str.Length - posOut) / 2];
        int posIn = 0;

        for (int i = posOut; i < str.Length; i += 2)
        {
            pok = byte.TryParse(str.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out newByte);
            // The same password char and multiplier as in the encoder are subtracted, and the byte
            // casts make this subtraction wrap exactly as the encoder's addition did.
            bytesIn[posIn] = (byte)(newByte - (byte)(pwd[parseByte] + x0 + codeplus + code * parseByte * i));
            parseByte++;
            if (parseByte >= pwd.Length)
            {
                parseByte = 0;
            }
            posIn++;
        }

        retStr = Encoding.UTF8.GetString(bytesIn);
        return retStr;

    }
    //
    // metoda: EncodeStr
    public static string EncodeStr(string str, string password)
    {
        string retStr = "";
        char[] bytesIn;
        byte passwd_pos;
        byte code;
        Random rnd = new Random();
        passwd_pos = 0;
        code = 27;
        int xyz = retStr.Length;
        bytesIn = str.ToCharArray();
        foreach (char c in bytesIn)
        {
            // Each char becomes two hex digits of (char + password char + 27 * index * xyz) mod
            // 256, with the password used cyclically and xyz counting 0, 2, 4 as the output
            // position. Only the low byte survives, so DecodeStr returns chars 0 to 255 only.
            retStr += String.Format("{0:X2}", (byte)(c + password[passwd_pos] + code * passwd_pos * xyz));
            passwd_pos++;
            xyz += 2;
            if (passwd_pos >= password.Length)
            {
                passwd_pos = 0;
            }
        }
        return "A1" + retStr;
    }
    //
    // metoda: DecodeStr
    public static string DecodeStr(string str, string password)
    {
        string header = "A1";
        byte parseByte = 0;
        byte code;
        bool pok = false;
        // Input without the "A1" prefix gives null.
        if (!str.StartsWith(header))
        {
            return null;
        }
        String retStr = "";
        header = "";
        str = str.Substring(2);
        byte newByte;
        Random rnd = new Random();
        parseByte = 0;
        code = 27;
        int posIn = 0;
        // After the prefix is cut, i runs 0, 2, 4, the same sequence as xyz in EncodeStr, so each
        // pair is undone with the same password char and multiplier.
        for (int i = posIn; i < str.Length; i += 2)
        {
            pok = byte.TryParse(str.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out newByte);
            retStr += (char)(byte)(newByte - (byte)(password[parseByte] + code * parseByte * i));
            parseByte++;
            if (parseByte >= password.Length)
            {
                parseByte = 0;
            }
        }
        return retStr;
    }
    //
    // metoda: GetSecureHtml
    public static string GetSecureHtml(string sourceHtml, out bool foundUnsecureTag)
    {
        foundUnsecureTag = false;
        if (sourceHtml != null)
        {
            int index = 0;
            // Every case-insensitive "src" followed, after optional whitespace, by "=" is renamed,
            // so <img SRC = "a.png"> becomes <img _src_ = "a.png"> and foundUnsecureTag is set. An
            // "src" followed by any other character, as in "srcset", is left alone. Null input
            // returns null.
            int srcIndex = sourceHtml.IndexOf("src", index, StringComparison.InvariantCultureIgnoreCase);
            while (srcIndex >= 0)
            {
                bool findEqualignChar = false;
                bool findValidChar = false;
                //
                // hledání pokračuje za nalezeným "src", i když jím text končí
                index = srcIndex + 3;
                for (int i = srcIndex + 3; i < sourceHtml.Length; ++i)
                {
                    switch (sourceHtml[i])
                    {
                        case ' ':
                        case '\t':
                        case '\n':
                        case '\r':
                        case '\f': break;
                        case (char)0x3D: //<-- "=" ASCII0x3D=Desítkově61
                            {
                                foundUnsecureTag = true;
                                findEqualignChar = true;
                                break;
                            }
                        default:
                            {
                                findValidChar = true;
                                break;
                            }
                    }
                    index = i;
                    if (findEqualignChar || findValidChar)
                    {
                        break;
                    }
                }
                if (findEqualignChar)
                {
                    sourceHtml = sourceHtml.Remove(srcIndex, 3);
                    sourceHtml = sourceHtml.Insert(srcIndex, "_src_");
                }
                // index ends on the character that stopped the scan. After an insertion it lies at
                // a point where the "src" inside the new "_src_" cannot match again.
                srcIndex = sourceHtml.IndexOf("src", index, StringComparison.InvariantCultureIgnoreCase);
            }
        }
        return sourceHtml;

    }
    //
    // metoda: Convert
    static public string Convert(string source, Encoding srcEncoding, Encoding dstEncoding)
    {
        byte[] srcbArray = srcEncoding.GetBytes(source);

        // Characters the destination encoding cannot represent are changed by that encoding's
        // fallback, so the result can differ from source.
        byte[] dstbArray = Encoding.Convert(srcEncoding, dstEncoding, srcbArray);

        return dstEncoding.GetString(dstbArray);
    }
    //
    // metoda: SubString 
    public static string SubString(string value, int startIndex, int length)
    {
        if (value == null) return value;
        // The length is clamped to the end of value, so ("abcdef", 2, 10) gives "cdef".
        if (startIndex + length < value.Length) return value.Substring(startIndex, length);
        return value.Substring(startIndex, value.Length - startIndex);
    }
    //
    // metoda: GetFieldValueString 
    public static string GetFieldValueString(DataRow row, string fieldName)
    {
        string value = null;
        // A missing column and a DBNull cell both give null, so callers cannot tell them apart;
        // any other value is formatted with ToString.
        if (row.Table.Columns.Contains(fieldName))
        {
            if (row[fieldName] != DBNull.Value)
            {
                value = row[fieldName].ToString();
            }
        }
        return value;
    }
    //
    // metoda: GetFieldValueString 
    public static string GetFieldValueString(DataRowView row, string fieldName)
    {
        string value = null;
        // Same rules as the DataRow overload, checking the columns of the view's underlying table.
        if (row.DataView.Table.Columns.Contains(fieldName))
        {
            if (row[fieldName] != DBNull.Value)
            {
                value = row[fieldName].ToString();
            }
        }
        return value;
    }
    //
    // metoda: DataSetToXmlString 
    public static string DataSetToXmlString(DataSet dataSet)
    {
        string retXml = null;
        StringWriter stringWriter = new StringWriter();
        // WriteXml with only a writer writes the data without an inline schema.
        dataSet.WriteXml(stringWriter);
        retXml = stringWriter.ToString();
        stringWriter.Close();
        return retXml;
    }
    //
    // metoda: XmlStringToDataSet 
    public static DataSet XmlStringToDataSet(string xmlString)
    {
        StringReader stringReader = new StringReader(xmlString);
        DataSet dataSet = new DataSet("DATASET");
        XmlReaderSettings settings = new XmlReaderSettings();
        // DTDs are rejected and no resolver is set, so external resources are not loaded. With no
        // schema in the input, ReadXml infers the tables into a set named "DATASET".
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        XmlReader xmlReader = XmlReader.Create(stringReader, settings);
        dataSet.ReadXml(xmlReader);
        xmlReader.Close();
        stringReader.Close();
        return dataSet;

    }
    //
    // metoda: ParseString
    public static StringDictionary ParseString(string source)
    {
        return ParseString(source, new char[] { ';' });
    }
    //
    // metoda: ParseString
    public static StringDictionary ParseString(string source, char[] separators)
    {
        StringDictionary items = new StringDictionary();
        // Appending a separator and splitting with RemoveEmptyEntries means "a=1;;b=2;" yields
        // exactly two entries.
        source = source + separators[0];
        string[] attributes = source.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        foreach (string attribute in attributes)
        {
            // Only the first "=" separates name from value and the rest is rejoined, so
            // "url=x?a=1" gives value "x?a=1". Surrounding double quotes are trimmed, and an entry
            // without "=" gets a null value.
            string[] entry = attribute.Split(new char[] { '=' });
            if (entry != null && entry.Length > 0)
            {
                string attributeName = null;
                attributeName = entry[0].Trim();
                string attributeValue = null;
                for (int i = 1; i < entry.Length; i++)
                {
                    if (i > 1) attributeValue += "=";
                    attributeValue += entry[i];
                }
                if (attributeValue != null) attributeValue = attributeValue.Trim(new char[] { '"' });
                // StringDictionary keys are case-insensitive, so a repeated name, even in another
                // case, makes Add throw ArgumentException.
                items.Add(attributeName, attributeValue);
            }
        }
        return items;
    }
    //
    // metoda: SetDataSourceItems
    public static object SetDataSourceItems(ComboBox toComboBox, string itemsStr)
    {
        object dataSource = null;
        C_NameValues nameValues = new C_NameValues(itemsStr);
        if (toComboBox != null)
        {
            // DisplayMember and ValueMember bind to C_NameValueItem's Name and Value properties by
            // name. The same ArrayList is returned, so a null combo box just parses itemsStr.
            toComboBox.DataSource = nameValues.DataSource;
            toComboBox.DisplayMember = "Name";
            toComboBox.ValueMember = "Value";
        }

        dataSource = nameValues.DataSource;

        return dataSource;
    }
    //
    // Class: C_NameValues
    public class C_NameValues
    {

        private ArrayList _dataSource = null;
        public C_NameValues(string itemsStr)
        {
            _dataSource = new ArrayList();
            if (itemsStr != null)
            {
                // Unlike ParseString, this split keeps empty entries, so "a=1;" adds a second item
                // with an empty name and null value. Names are not trimmed, values keep any
                // quotes, and a null itemsStr gives an empty list.
                string[] names = itemsStr.Split(new char[] { ';' });
                foreach (string name in names)
                {
                    string[] values = name.Split(new char[] { '=' });
                    if (values != null && values.Length > 0)
                    {
                        // The value stays null when there is no "=", otherwise the parts after the
                        // first "=" are rejoined as a string.
                        object valueAsString = null;
                        if (values.Length > 1)
                        {
                            for (int i = 1; i < values.Length; i++)
                            {
                                if (i > 1) valueAsString = valueAsString + "=";
                                valueAsString = valueAsString + values[i];
                            }
                        }
                        C_NameValueItem newItem = new C_NameValueItem(values[0], valueAsString);
                        _dataSource.Add(newItem);
                    }
                }
            }
        }
        public ArrayList DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        public class C_NameValueItem
        {
            private string _name = null;
            private object _value = null;

            public C_NameValueItem(string name, object value)
            {
                _name = name;
                _value = value;
            }
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            public object Value
            {
                get { return _value; }
                set { _value = value; }
            }
        }
    }
}
