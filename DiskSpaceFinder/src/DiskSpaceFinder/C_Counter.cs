/*
 * Keeps a count for each kind of command plus a start time, and decides whether a command may
 * still run by checking its count against one shared limit. Within this class the counts change
 * only through the property setters, so callers must keep them current; checkLimit only reads
 * them.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;


namespace DiskSpaceFinder
{
	public class C_Counter
	{
		DateTime _dateStart = DateTime.MinValue;
		long _scanCount = 0;

		long _openFile = 0;
		long _recycleFile = 0;
		long _recycleDir = 0;

		long _deleteFile = 0;
		long _deleteDir = 0;

		long _moveFile = 0;
		long _moveDir = 0;

		long _copyFile = 0;
		long _copyDir = 0;

		/// <summary>
		/// One limit serves every limited command, and a count passes while it is no greater than
		/// this value.
		/// </summary>
		long _limit = 7;

		/// <summary>
		/// Returns false only when the matching count is above _limit. For example, with _limit at
		/// 7, a RecycleFile count of 7 still passes and 8 fails. Commands not tested below keep ret
		/// as true and pass.
		/// </summary>
		public bool checkLimit(C_DiskInfoControl.CommandEnum command)
		{
			bool ret = true;

			// Scanning and opening are never limited, whatever their counts.
			if (command == C_DiskInfoControl.CommandEnum.ScanFolder)
				return true;
			else if (command == C_DiskInfoControl.CommandEnum.OpenFileOrFolder)
				return true;

			if (command == C_DiskInfoControl.CommandEnum.RecycleFile)
			{
				if (_limit < _recycleFile) { ret = false; }
			}
			if (command == C_DiskInfoControl.CommandEnum.RecycleDir)
			{
				if (_limit < _recycleDir) { ret = false; }
			}

			if (command == C_DiskInfoControl.CommandEnum.DeleteFile)
			{
				if (_limit < _deleteFile) { ret = false; }
			}
			if (command == C_DiskInfoControl.CommandEnum.DeleteDir)
			{
				if (_limit < _deleteDir) { ret = false; }
			}

			if (command == C_DiskInfoControl.CommandEnum.MoveFile)
			{
				if (_limit < _moveFile) { ret = false; }
			}
			if (command == C_DiskInfoControl.CommandEnum.MoveDir)
			{
				if (_limit < _moveDir) { ret = false; }
			}

			if (command == C_DiskInfoControl.CommandEnum.CopyFile)
			{
				if (_limit < _copyFile) { ret = false; }
			}
			if (command == C_DiskInfoControl.CommandEnum.CopyDir)
			{
				if (_limit < _copyDir) { ret = false; }
			}

			return ret;
		}

		public DateTime DateStart { get { return _dateStart; } set { _dateStart = value; } }
		public long ScanCount { get { return _scanCount; } set { _scanCount = value; } }
		public long OpenFile { get { return _openFile; } set { _openFile = value; } }

		public long RecycleFile { get { return _recycleFile; } set { _recycleFile = value; } }
		public long RecycleDir { get { return _recycleDir; } set { _recycleDir = value; } }

		public long DeleteFile { get { return _deleteFile; } set { _deleteFile = value; } }
		public long DeleteDir { get { return _deleteDir; } set { _deleteDir = value; } }

		public long MoveFile { get { return _moveFile; } set { _moveFile = value; } }
		public long MoveDir { get { return _moveDir; } set { _moveDir = value; } }

		public long CopyFile { get { return _copyFile; } set { _copyFile = value; } }
		public long CopyDir { get { return _copyDir; } set { _copyDir = value; } }

		/// <summary>
		/// Lists all file counts before all directory counts, then the start time, on one
		/// comma-separated line.
		/// </summary>
		public override string ToString()
		{
			return string.Format("SC={0},OF={1},RF={2},DF={3},MF={4},CF={5},RD={6},DD={7},MD={8},CD={9},D={10}"
				, ScanCount, OpenFile, RecycleFile
				, DeleteFile, MoveFile, CopyFile
				, RecycleDir, DeleteDir, MoveDir, CopyDir
				, DateStart);
		}



	}
}
