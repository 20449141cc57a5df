/*
 * Holds the decoded fields of one 15-byte frame header and the constant that the header's first
 * four bytes must match.
 */
using System;

public class CMsgHeader
{
    public const uint PREFIX_HEADER = 0xF1F2F3F4;
    public CMsgHeader()
    {

    }


    public Int32 Length { get; set; }
    public Int16 Cmd { get; set; }
    public Int32 Seq { get; set; }
    public Byte CompressFlag { get; set; }

}
