/*
 * Unpacks an archive that starts with a 4-byte entry count. Each entry then has four 4-byte
 * integers (id, absolute data offset, data size, path byte length) followed by its UTF-8 path.
 * ExtraUPK first walks this table into the static dictionary keyed by id and sums the sizes. It
 * then copies each entry's byte range from the same stream to outputpath plus the entry path, in
 * 1024-byte chunks. Progress is reported as bytes written against that sum through CodeProgress.
 * Entries with a ".." path segment are skipped.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
/// <summary>
/// Table record for one packed file; m_StartPos is an absolute offset into the archive, not
/// relative to the table.
/// </summary>
public class OneFileInfor
{
    public int m_id = 0;
    public int m_StartPos = 0;
    public int m_Size = 0;
    public int m_PathLength = 0;
    public string m_Path = string.Empty;
    public byte[] m_data;
}
public class UPKExtra
{
    /// <summary>
    /// Static and shared by every call, and cleared at the start and end of ExtraUPK, so two
    /// extractions running at once would overwrite each other's entries.
    /// </summary>
    static Dictionary<int, OneFileInfor> m_allFileInfoDic = new Dictionary<int, OneFileInfor>();
    static UTF8Encoding m_UTF8Encoding = new UTF8Encoding();
    public static void ExtraUPK(string upkfilepath, string outputpath, CodeProgress progress = null)
    {
        m_allFileInfoDic.Clear();
        // Sum of every table entry's size; it is the total handed to SetProgressPercent.
        int filelength = 0;
        //开始读取
        using (FileStream fs = new FileStream(upkfilepath, FileMode.Open, FileAccess.Read))
        {
            //设置初始坐标
            fs.Seek(0, SeekOrigin.Begin);
            // Offset of the next table field. Each field is read after an explicit Seek, so the
            // table must follow the 4-byte count directly.
            int startpos = 0;
            //读取信息,文件数量
            byte[] filenumber = new byte[4];
            fs.Read(filenumber, 0, 4);
            int filenums = System.BitConverter.ToInt32(filenumber, 0);
            startpos += 4;
            for (int i = 0; i < filenums; i++)
            {
                //get id
                byte[] filenumberid = new byte[4];
                fs.Seek(startpos, SeekOrigin.Begin);
                //读取id
                fs.Read(filenumberid, 0, 4);
                //record id
                int fileid = System.BitConverter.ToInt32(filenumberid, 0);
                startpos += 4;
                //get startpos
                byte[] filenumberstartpos = new byte[4];
                fs.Seek(startpos, SeekOrigin.Begin);
                //读取startpos
                fs.Read(filenumberstartpos, 0, 4);
                //record startpos
                int filestartpos = System.BitConverter.ToInt32(filenumberstartpos, 0);
                startpos += 4;
                //get size
                byte[] filenumbersize = new byte[4];
                fs.Seek(startpos, SeekOrigin.Begin);
                //读取size
                fs.Read(filenumbersize, 0, 4);
                //record size
                int filesize = System.BitConverter.ToInt32(filenumbersize, 0);
                startpos += 4;
                //get pathlength
                byte[] filenumberpathlength = new byte[4];
                fs.Seek(startpos, SeekOrigin.Begin);
                //读取pathlength
                fs.Read(filenumberpathlength, 0, 4);
                //record pathlength
                int filepathlength = System.BitConverter.ToInt32(filenumberpathlength, 0);
                startpos += 4;
                //get Pathname
                byte[] pathbyte = new byte[filepathlength];
                fs.Seek(startpos, SeekOrigin.Begin);
                //读取Pathname
                fs.Read(pathbyte, 0, filepathlength);
                //store path name
                string strname = m_UTF8Encoding.GetString(pathbyte);
                startpos += filepathlength;
                //record this file information
                OneFileInfor fileinfo = new OneFileInfor();
                fileinfo.m_id = fileid;
                fileinfo.m_Size = filesize;
                fileinfo.m_PathLength = filepathlength;
                fileinfo.m_Path = strname;
                fileinfo.m_StartPos = filestartpos;
                // Add throws if two entries share an id, which ends extraction before any file is
                // written.
                m_allFileInfoDic.Add(fileinfo.m_id, fileinfo);
                filelength += filesize;
            }
            int passLength = 0;
            //提取文件
            foreach (OneFileInfor this_fileinfor in m_allFileInfoDic.Values)
            {
                //获取文件开始坐标
                int this_filestartpos = this_fileinfor.m_StartPos;
                //获取文件大小
                int this_filesize = this_fileinfor.m_Size;
                //获取文件名
                string this_filename = this_fileinfor.m_Path;
                if (!IsEntryPathInsideOutput(this_filename))
                {
                    continue;
                }
                string this_path = string.Empty;
                // A path with no '/' or a '/' only at index 0 goes straight into outputpath.
                // Otherwise the folder is the part before the last '/': outputpath "out/" and
                // entry "img/a.png" give folder "out/img" and file "out/img/a.png".
                if (this_filename.LastIndexOf('/') <= 0)
                {
                    this_path = outputpath;
                }
                else
                {
                    //根据其文件名生成目录
                    this_path = outputpath + this_filename.Substring(0, this_filename.LastIndexOf('/'));
                }
                //生成输出路径
                string outputfilename = outputpath + this_filename;
                if (!Directory.Exists(this_path))
                {
                    Directory.CreateDirectory(this_path);
                }
                if (File.Exists(outputfilename))
                {
                    File.Delete(outputfilename);
                }
                using (FileStream fsoutput = new FileStream(outputfilename, FileMode.Create))
                {
                    byte[] temparray;
                    //每次读取该文件1024字节
                    int fileinfocurrentpos = 0;
                    while (fileinfocurrentpos < this_filesize)
                    {
                        // The chunk is 1024 bytes or the remainder; a 2500-byte entry is copied as
                        // 1024, 1024 and 452 bytes.
                        temparray = this_filesize - fileinfocurrentpos < 1024 ? new byte[this_filesize - fileinfocurrentpos] : new byte[1024];
                        //定位到该文件开始处
                        fs.Seek(this_filestartpos + fileinfocurrentpos, SeekOrigin.Begin);
                        //读取该文件1024字节内容到temp中
                        fs.Read(temparray, 0, temparray.Length);
                        //写入到文件输出流中
                        fsoutput.Write(temparray, 0, temparray.Length);
                        fileinfocurrentpos += temparray.Length;
                        // passLength keeps counting across entries, so reported progress only
                        // grows from one entry to the next.
                        passLength += temparray.Length;
                        //设置进度条进度
                        if (progress != null)
                        {
                            progress.SetProgressPercent(filelength, passLength);
                        }
                    }
                    //清空该文件输出流
                    fsoutput.Flush();
                    //关闭该文件输出流
                    fsoutput.Close();
                }
            }
            //清空文件流
            fs.Flush();
            //关闭文件流
            fs.Close();
            // Drops the table once every entry has been handled, so the static dictionary does not
            // hold the last archive's paths.
            m_allFileInfoDic.Clear();
        }
    }

    private static bool IsEntryPathInsideOutput(string entryPath)
    {
        // Splits on both separators so "a\..\b" is caught as well as "a/../b". Only a segment
        // exactly equal to ".." rejects the path, and an empty path passes.
        foreach (string part in entryPath.Split('/', '\\'))
        {
            if (part == "..")
            {
                return false;
            }
        }
        return true;
    }
}
