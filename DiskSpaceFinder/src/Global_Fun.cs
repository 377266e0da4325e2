/*
 * Gathers static helpers for a Windows Forms program: captcha-style image and random text
 * generation, culture-aware file lookup, substring replacement and extraction, reversible hex
 * string encodings, neutralising HTML src attributes, text re-encoding, null-safe reads of data
 * rows, combo box selection, focus lookup and resource strings. The methods share no state except
 * the static coding switch. That switch is read by UfEncodeStrPwd and UfDecodeStr, and when it is
 * false both return their input unchanged. UfEncodeStrLen feeds UfEncodeStrPwd, UfDecodeStr reads
 * that format, and DecodeStr reads what EncodeStr writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Collections;

public static class Global_Fun
{
    //
    // metoda: GenPicture - Generuje obrázek s textem
    public static Image GenPicture(string text, Point size)
    {
        string[] randomFonts = { "Verdana", "Arial", "Courier", "Times New Roman" };

        Brush[] colorBrushes = { Brushes.SeaShell, Brushes.Red, Brushes.LightPink, Brushes.GreenYellow, Brushes.YellowGreen };

        MemoryStream mstream = new MemoryStream();
        // The bitmap is created with size.Y as its width and size.X as its height, and the rest of
        // the method uses the two axes the same way. It is round-tripped through a BMP stream so
        // that the Graphics object draws on the image returned by Image.FromStream.
        Bitmap oldBitmap = new Bitmap(size.Y, size.X);
        oldBitmap.Save(mstream, System.Drawing.Imaging.ImageFormat.Bmp);
        oldBitmap.Dispose();
        mstream.Flush();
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
                // Each of the ten lines starts in the left quarter of the width and ends in the
                // right quarter, with random vertical positions.
                graphics.DrawLine(linepen, random.Next(size.Y / 4), random.Next(size.X), size.Y - random.Next(size.Y / 4), size.X - random.Next(size.X));
            }
        }

        foreach (char c in text)
        {
            // The font height is half of size.X, so a 40-pixel-high image gets 20-point glyphs in
            // a randomly chosen family.
            using (Font newFont = new Font(randomFonts[random.Next(randomFonts.Length)], size.X * 0.5F, FontStyle.Bold))
            {
                // Each character is drawn at a random vertical offset from -4 up to size.X/4 - 5,
                // and at the running horizontal position.
                graphics.DrawString(c.ToString(), newFont, colorBrushes[random.Next(colorBrushes.Length)], 1 + font_pos, random.Next(size.X / 4) - 4);
                //
                // Meření šířky vstaveného znaku 
                SizeF charSize = graphics.MeasureString(c.ToString(), newFont);
                // The next character starts one pixel past the measured width of this one, so the
                // glyphs do not overlap. Text that is too long simply runs past the right edge.
                font_pos += (int)charSize.Width + 1;
            }

        }

        graphics.Dispose();
        //
        // newImage se stále čte z mstream, proto se ukládá do vlastního streamu
        MemoryStream pictureStream = new MemoryStream();
        newImage.Save(pictureStream, System.Drawing.Imaging.ImageFormat.Bmp);
        newImage.Dispose();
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
            // random.Next(23) returns 0 to 22, so each character is one of 'A' (65) through 'W'
            // (87).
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
        // The parts are joined without separators, so rootPath must end with a backslash. For
        // example, "Res\\", "cs-CZ" and "a.txt" give "Res\\cs-CZ\\a.txt".
        string ret = rootPath + culture + "\\" + fileName;
        if (File.Exists(ret))
        {
            return ret;
        }
        else
        {
            // The fallback skips the culture folder and returns an absolute path. If neither file
            // exists, the result is null.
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
        // If text or name is null or empty, text is returned unchanged, because an empty name
        // would match at every position.
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(name))
        {
            return text;
        }
        int position = text.IndexOf(name, stringComparison);
        while (position >= 0)
        {
            // Each match is removed and then value is inserted at the same index, using the
            // caller's comparison for matching. For example, replacing "a" with "aa" in "aXa"
            // gives "aaXaa".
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
        // Matching is done on upper-cased copies, so it ignores case, while the characters copied
        // into the result come from the original.
        string
            textUpper = original.ToUpper(),
            patternUpper = pattern.ToUpper();
        // The buffer allows for the largest number of non-overlapping matches, original.Length /
        // pattern.Length, each growing by the length difference. For example, "abab" with "ab"
        // replaced by "xyz" reserves 4 + 2 * 1 = 6 chars.
        int lenghtDif = original.Length / pattern.Length * (replacement.Length - pattern.Length);
        char[] returnBytes = new char[original.Length + Math.Max(0, lenghtDif)];

        while ((j = textUpper.IndexOf(patternUpper, start)) != -1)
        {
            for (i = start; i < j; ++i) returnBytes[count++] = original[i];
            for (i = 0; i < replacement.Length; ++i) returnBytes[count++] = replacement[i];
            start = j + pattern.Length;
        }
        // start stays 0 only when no match was found, and then the original string is returned as
        // is.
        if (start == 0) return original;
        for (i = start; i < original.Length; ++i) returnBytes[count++] = original[i];
        return new string(returnBytes, 0, count);
    }
    //
    // metoda: Hodnota
    public static string Hodnota(string text, string preFix, string postFix, StringComparison stringComparison)
    {
        int positionOut = 0;
        // The position output is discarded, and only the extracted value is returned.
        return Hodnota(text, preFix, postFix, stringComparison, out positionOut);
    }
    //
    // metoda: Hodnota
    public static string Hodnota(string text, string preFix, string postFix, StringComparison stringComparison, out int possition)
    {
        if (string.IsNullOrEmpty(text))
        {
            possition = -1;
            return null;
        }
        // For example, with text "a[b]c", preFix "[" and postFix "]", begin is 1 and end is 3. The
        // method returns "b" and sets possition to 4.
        int begin = text.IndexOf(preFix, stringComparison);
        int end = text.Length;
        // A null postFix leaves end at text.Length, so everything after preFix is returned. In
        // that case possition becomes text.Length + 1.
        if (postFix != null)
        {
            if (begin >= 0) end = text.IndexOf(postFix, begin + preFix.Length, stringComparison);
        }
        if (begin >= 0 && end != -1 && end > begin)
        {
            begin += preFix.Length;
            possition = end + 1;
            return text.Substring(begin, end - begin);
        }
        else
        {
            // When preFix or postFix is missing, possition is set to text.Length, so a caller
            // scanning forward stops. Null or empty text gives -1 instead.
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
            // The random password is made of len characters, each with a code from 0 to 255.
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
        // The header holds four hex bytes: x0, a check value of 1 + x0 + code, the starting
        // password index plus codeplus, and the password length plus x0 + code + codeplus. All of
        // these wrap modulo 256.
        retStr = String.Format("{0:X2}", x0) + String.Format("{0:X2}", (byte)(1 + x0 + code)) + String.Format("{0:X2}", (byte)(pwd_pos + codeplus)) + String.Format("{0:X2}", (byte)(password.Length + x0 + code + codeplus));
        for (int i = 0; i < password.Length; i++)
        {
            // The password itself is written next, one hex byte per character. Each byte is
            // shifted by x0, code and a multiple of codeplus for its index.
            retStr += String.Format("{0:X2}", (byte)(password[i] + (x0 + code + i * codeplus)));
        }
        // xyz starts at the length of the hex text written so far and grows by 2 per data byte, so
        // the same byte encodes differently at each position.
        int xyz = retStr.Length;
        bytesIn = Encoding.UTF8.GetBytes(str);
        foreach (byte b in bytesIn)
        {
            // Each UTF-8 byte of str is shifted by the current password character and the
            // position-dependent terms. The result is truncated to a byte and written as two
            // uppercase hex digits, while the password index cycles through the password.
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

        // Input of four characters or fewer cannot hold the header and password, so an empty
        // string is returned.
        if (str.Length <= 4)
        {
            return "";
        }
        bool pok = byte.TryParse(str.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out x0);
        pok = byte.TryParse(str.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out adder);
        adder -= (byte)(x0 + code);
        // If the second header byte minus x0 + code is not 1, the input is rejected with an empty
        // string.
        if (adder != 1)
        {
            return "";
        }
        pok = byte.TryParse(str.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out parseByte);
        // The third header byte minus codeplus gives the password index where data decoding
        // starts.
        parseByte -= codeplus;
        pok = byte.TryParse(str.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out pwd_pos);
        // The fourth header byte, minus x0 + code + codeplus, gives the password length, which is
        // held in pwd_pos here.
        pwd_pos -= (byte)(x0 + code + codeplus);
        byte newByte;
        for (int i = 0; i < pwd_pos; i++)
        {
            pok = byte.TryParse(str.Substring(8 + i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out newByte);
            pwd += (char)(newByte - (x0 + code + i * codeplus));
        }
        int posOut = 8 + pwd.Length * 2;
        // Every remaining pair of hex digits after the header and password is one encoded byte.
        byte[] bytesIn = new byte[(str.Length - posOut) / 2];
        int posIn = 0;

        for (int i = posOut; i < str.Length; i += 2)
        {
            pok = byte.TryParse(str.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out newByte);
            // The same terms are subtracted here, with i (the offset in str) as the position
            // factor. The bytes are then decoded as UTF-8.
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
            // Only the low 8 bits of each sum are kept, so characters above 255 lose their high
            // byte. xyz starts at 0 and grows by 2, matching the index that DecodeStr uses.
            retStr += String.Format("{0:X2}", (byte)(c + password[passwd_pos] + code * passwd_pos * xyz));
            passwd_pos++;
            xyz += 2;
            if (passwd_pos >= password.Length)
            {
                passwd_pos = 0;
            }
        }
        // The "A1" prefix lets DecodeStr reject strings that were not produced here.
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
        // DecodeStr returns null when the input is null or does not start with the "A1" header.
        if ((str == null) || !str.StartsWith(header))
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
        for (int i = posIn; i < str.Length; i += 2)
        {
            pok = byte.TryParse(str.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out newByte);
            // The position term uses i, the offset in the stripped string, which equals xyz in
            // EncodeStr. Every decoded character is in the range 0 to 255.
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
                    // Whitespace is skipped. The first other character decides the outcome: an '='
                    // marks an attribute assignment, and anything else, as in "srcset", is
                    // ignored.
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
                    // Only the matched "src" is replaced, whatever its case. For example, `<img
                    // SRC = "x">` becomes `<img _src_ = "x">`, and foundUnsecureTag is set.
                    sourceHtml = sourceHtml.Remove(srcIndex, 3);
                    sourceHtml = sourceHtml.Insert(srcIndex, "_src_");
                }
                // The search resumes from the character that stopped the scan. After the
                // insertion, that position is still past the start of "_src_", so the same
                // attribute is not matched again.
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

        // Characters that dstEncoding cannot represent go through that encoding's fallback during
        // the conversion.
        byte[] dstbArray = Encoding.Convert(srcEncoding, dstEncoding, srcbArray);

        return dstEncoding.GetString(dstbArray);
    }
    //
    // metoda: SubString 
    public static string SubString(string value, int startIndex, int length)
    {
        if (value == null) return value;
        // When the requested range reaches or passes the end, the rest of the string is returned.
        // For example, ("abcdef", 2, 10) gives "cdef". startIndex must still be within the string.
        if (startIndex + length < value.Length) return value.Substring(startIndex, length);
        return value.Substring(startIndex, value.Length - startIndex);
    }
    //
    // metoda: GetFieldValueString 
    public static string GetFieldValueString(DataRow row, string fieldName)
    {
        // The result is null when the row is null, the column does not exist, or the field holds
        // DBNull. Otherwise it is the value's ToString().
        string value = null;
        if (row != null)
        {
            if (row.Table.Columns.Contains(fieldName))
            {
                if (row[fieldName] != DBNull.Value)
                {
                    value = row[fieldName].ToString();
                }
            }
        }
        return value;
    }
    //
    // metoda: GetFieldValueString 
    public static string GetFieldValueString(DataRowView row, string fieldName)
    {
        string value = null;
        if (row != null)
        {
            // The column check goes through the underlying DataRow's table, and the value is read
            // through the view.
            if (row.Row.Table.Columns.Contains(fieldName))
            {
                if (row[fieldName] != DBNull.Value)
                {
                    value = row[fieldName].ToString();
                }
            }
        }
        return value;
    }
    //
    // metoda: FindByValue
    public static void FindByValue(ComboBox comboBox, object value)
    {
        // The selection is cleared first, so it stays at -1 when no item matches, and the first
        // match wins.
        comboBox.SelectedIndex = -1;
        int i = 0;
        foreach (object item in comboBox.Items)
        {
            if (item.GetType().Name == "KeyValuePair`2")
            {
                // Any KeyValuePair item is cast as a string pair, and its Value is compared with
                // value case-insensitively through ToLower.
                KeyValuePair<string, string> keyValue = (KeyValuePair<string, string>)item;
                if (keyValue.Value.ToString().ToLower() == value.ToString().ToLower())
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
            else if (item.GetType() == typeof(DictionaryEntry))
            {
                DictionaryEntry keyValue = (DictionaryEntry)item;
                // DictionaryEntry values and plain items are compared with Equals, so the types
                // must match exactly.
                if (keyValue.Value.Equals(value))
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
            else
            {
                if (item.Equals(value))
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
            i++;
        }
    }
    //
    // metoda: FindFocusedControl
    public static Control FindFocusedControl(Control control)
    {
        // The method walks down through nested ContainerControls by their ActiveControl and
        // returns the innermost one. A control that is not a container is returned itself, and a
        // container without an active control gives null.
        var container = control as ContainerControl;
        while (container != null)
        {
            control = container.ActiveControl;
            container = control as ContainerControl;
        }
        return control;
    }
    //
    // Class: C_Localization
    public static class C_Localization
    {
        //
        // metoda: GetResouceString
        public static string GetResouceString(string name)
        {
            // The lookup uses the current UI culture of the generated resource manager, and a
            // missing name gives null.
            return DiskSpaceFinder.Properties.Resources.ResourceManager.GetString(name);
        }
        //
        // metoda: GetResouceString
        public static string GetResouceString(string name, CultureInfo culture)
        {
            // This overload uses the given culture, falling back through parent cultures to the
            // neutral resources.
            return DiskSpaceFinder.Properties.Resources.ResourceManager.GetString(name, culture);
        }
    }
}
