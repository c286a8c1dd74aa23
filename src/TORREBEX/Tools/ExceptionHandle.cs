/*
 * Collects diagnostics for freezes and crashes of the process and writes them through
 * UnmanagedLog. The freeze watch pairs two parts. A dispatcher timer stamps a shared time on the
 * UI thread, and a background thread compares that stamp with the clock and logs the managed stack
 * of an STA thread when the stamp goes stale. Native exceptions arrive as a pointer to exception
 * pointers: one path unpacks the record, module and symbol into an ExceptionInfo, and another
 * writes an embedded helper library to disk and calls its export to write a stack file. Managed
 * unhandled exceptions are logged and followed by a minidump, and machine details can be logged at
 * start.
 */
using TORREBEX.Controls;
using TORREBEX.Tools.Properties;
using HardwareInventory;
using Microsoft.Diagnostics.Runtime;
using Microsoft.VisualBasic.Devices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;

namespace TORREBEX.Tools
{
	/// <summary>
	/// 异常处理
	/// </summary>
	public sealed class ExceptionHandle
	{
		#region DumpExceptionHandle

		#region StackTraceRecord

		/// <summary>
		/// Stamped by each timer tick and renewed by the watcher after a capture; MinValue means no
		/// tick has happened yet, and the watcher skips its check until one has.
		/// </summary>
		private static DateTime lastDetectMoment = DateTime.MinValue;    // 上一次主线程检测的时间

		/// <summary>
		/// Counts stack captures; every frame line carries this count, so frames from one capture
		/// can be told apart from the next.
		/// </summary>
		private static int clrDump = 0;	// 创建dump计数

		/// <summary>
		/// Set true by each tick and false after a capture, so a freeze that lasts is logged once
		/// rather than every second, until the UI thread ticks again.
		/// </summary>
		private static bool detected = true;    // 限制一定时间内重复检测到就忽略冰冻问题

		/// <summary>
		/// Seconds without a tick before the UI thread counts as frozen; the watcher reads it on
		/// every pass, so a change applies at once.
		/// </summary>
		private static int _detectInterval = 30;	// 检测间隔

		/// <summary>
		/// 检测间隔
		/// </summary>
		public static int DetectInterval
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _detectInterval;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_detectInterval = value;
			}
		}

		/// <summary>
		/// Seconds between timer ticks; read only when MainThreadExceptionAnalyze starts the timer,
		/// so a later change does not alter a running timer.
		/// </summary>
		private static int _detectFreqence = 1;		// 检测频度

		/// <summary>
		/// 检测频度
		/// </summary>
		public static int DetectFrequency
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _detectFreqence;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_detectFreqence = value;
			}
		}

		/// <summary>
		/// 主线程异常分析
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void MainThreadExceptionAnalyze()
		{
			// 侦测主线程，间隔时间内如果主线程无任何反应，认为是冰冻
			DispatcherTimer timer = new DispatcherTimer();
			// The parameterless DispatcherTimer binds to the calling thread's dispatcher, so this
			// method must run on the UI thread to be watched; ticks stop while that thread is
			// blocked.
			timer.Tick += new EventHandler((s, e) =>
			{
				lastDetectMoment = DateTime.Now;
				detected = true;
			});
			timer.Interval = new TimeSpan(0, 0, DetectFrequency);
			timer.Start();

			// Polls once a second. With the defaults 30 and 1, if the UI thread blocks right after
			// a tick, the gap passes 30 at about the 31st poll. The stack is then logged, the
			// stamp renewed and detected cleared, and no second log follows until a tick sets
			// detected again.
			Thread thread = new Thread(() =>
			{
				while (true)
				{
					Thread.Sleep(1000);

					if (lastDetectMoment == DateTime.MinValue) 
						continue;

					if ((DateTime.Now - lastDetectMoment).TotalSeconds > DetectInterval && detected)
					{
						try
						{
							// A failed attach or stack walk is logged and the loop carries on, so
							// the watcher keeps running.
							ClrStackRecord();
						}
						catch(Exception ex)
						{
							UnmanagedLog.WriteLog("clr dump error:" + ex.Message + "\r\n" + ex.StackTrace);
						}

						lastDetectMoment = DateTime.Now;
						detected = false;
					}
				}
			});
			// A background thread does not keep the process alive at exit, so the endless loop
			// needs no stop signal.
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// 线程clr stack 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ClrStackRecord()
		{
			clrDump++;

			Dictionary<int, string[]> target = new Dictionary<int, string[]>();
			int pid = Process.GetCurrentProcess().Id;
			// Attaches to this same process passively with a 5000 ms timeout, reading threads
			// without suspending them.
			using (DataTarget dataTarget = DataTarget.AttachToProcess(pid, 5000U, AttachFlag.Passive))
			{
				// Only the first loaded runtime is inspected.
				ClrInfo version = dataTarget.ClrVersions[0];
				ClrRuntime runtime = version.CreateRuntime();

				foreach (ClrThread t in runtime.Threads)
				{
					// The first STA thread found is written one line per frame, and the search
					// stops there; other threads are not logged.
					if (t.IsSTA)
					{
						foreach (ClrStackFrame f in t.StackTrace)
						{
							UnmanagedLog.WriteLog(string.Format("thread[{0}] {1}", clrDump, f));
						}

						break;
					}
				}
			}
		}

		#endregion

		#region native code stack record

		/// <summary>
		/// 获取堆栈
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void StackTraceRecord(IntPtr exceptionPointers)
		{
			try
			{
				// If writing the library throws, the path may be empty or name a file that was not
				// written; the load then fails, giving a zero handle, and the method returns
				// without a capture.
				string modulePath = GetStackTracePath();

				// This load keeps the library mapped across the call to InvokeStackTrace, which
				// loads it again and frees only its own reference.
				IntPtr modulePointer = NativeMethods.LoadLibrary(modulePath);

				if (modulePointer == IntPtr.Zero)
					return;

				InvokeStackTrace(modulePath, "stack_trace", exceptionPointers);
				// Releases the handle taken by this method's own load.
				NativeMethods.FreeLibrary(modulePointer);
			}
			catch (Exception ex)
			{
				UnmanagedLog.WriteLog("捕获堆栈异常：" + ex.Message);
			}
		}

		/// <summary>
		/// 调用库中的堆栈捕获方法
		/// </summary>
		/// <param name="modulePath">库位置</param>
		/// <param name="functionName">方法名</param>
		/// <param name="exceptionPointers">异常指针</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void InvokeStackTrace(string modulePath, string functionName, IntPtr exceptionPointers)
		{
			// Loading an already mapped library only raises its reference count and returns the
			// same handle.
			IntPtr modulePointer = NativeMethods.LoadLibrary(modulePath);

			if (modulePointer == IntPtr.Zero)
				return;

			// The export must match DumpWriterDelegate: cdecl, taking the exception pointer and an
			// output path.
			IntPtr farProc = NativeMethods.GetProcAddress(modulePointer, functionName);
			DumpWriterDelegate captureCallStack = (DumpWriterDelegate)Marshal.GetDelegateForFunctionPointer(farProc, typeof(DumpWriterDelegate));

			// 获取堆栈
			string fullFilePath = string.Empty;
			// GetDumpPath fills in a file name; Path.Combine places a relative name under the base
			// directory and leaves a rooted one unchanged.
			UnmanagedExceptionHandle.GetDumpPath(ref fullFilePath);
			fullFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fullFilePath);
			captureCallStack(exceptionPointers, fullFilePath);

			NativeMethods.FreeLibrary(modulePointer);
		}

		/// <summary>
		/// 捕获堆栈
		/// </summary>
		/// <param name="expPtr">异常指针</param>
		/// <param name="path">输出文件位置</param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DumpWriterDelegate(IntPtr expPtr, string path);

		/// <summary>
		/// 获取库位置
		/// </summary>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetStackTracePath()
		{
			string modulePath = string.Empty;

			try
			{
				// The library goes beside this assembly, which may differ from the application
				// base directory used for output files.
				string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

				// The library's bitness must match the process, because LoadLibrary cannot load a
				// DLL built for the other architecture.
				bool isX64 = Environment.Is64BitProcess;

				if (isX64)
				{
					modulePath = Path.Combine(currentPath, "stackTraceWalker-x64.dll");

					// 旧版本程序运行时有dll加载报错现象，在此先删除
					if (File.Exists(modulePath))
					{
						// Deleting any existing copy first means the following write always runs,
						// so the disk copy always matches the embedded resource bytes.
						File.Delete(modulePath);
					}

					if (!File.Exists(modulePath))
					{
						File.WriteAllBytes(modulePath, Resources.stacktracewalker_x64);
					}
				}
				else
				{
					modulePath = Path.Combine(currentPath, "stackTraceWalker-x86.dll");

					if (File.Exists(modulePath))
					{
						File.Delete(modulePath);
					}

					if (!File.Exists(modulePath))
					{
						File.WriteAllBytes(modulePath, Resources.stacktracewalker_x86);
					}
				}
			}
			catch (Exception)
			{
			}

			// Any IO failure, such as a file in use or a read-only folder, is swallowed and the
			// path is still returned, so the caller may find the library absent or left over from
			// before.
			return modulePath;
		}

		#endregion

		#region record run under pc info

		/// <summary>
		/// 电脑信息记录
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PCInfoRecord()
		{
			// Writes one log line per item in a fixed order; memory sizes go through
			// CrashDumpRecord.FormatBytes.
			UnmanagedLog.WriteLog("program started....." + SystemInfo.ReadFirstQueryProperty());

			UnmanagedLog.WriteLog(string.Format("processor count:{0}", Environment.ProcessorCount));
			ComputerInfo computerInfo = new ComputerInfo();
			UnmanagedLog.WriteLog("TotalPhysicalMemory:" + CrashDumpRecord.FormatBytes(computerInfo.TotalPhysicalMemory));
			UnmanagedLog.WriteLog("TotalVirtualMemory:" + CrashDumpRecord.FormatBytes(computerInfo.TotalVirtualMemory));
			UnmanagedLog.WriteLog("AvailablePhysicalMemory:" + CrashDumpRecord.FormatBytes(computerInfo.AvailablePhysicalMemory));
			UnmanagedLog.WriteLog("AvailableVirtualMemory:" + CrashDumpRecord.FormatBytes(computerInfo.AvailableVirtualMemory));
			UnmanagedLog.WriteLog("os information:" + SystemInfo.GetOSFullName() + " " + SystemInfo.ReadManagementClassProperty());
			UnmanagedLog.WriteLog(".net version:" + SystemInfo.GetDotNetVersion());
			UnmanagedLog.WriteLog("executable version:" + Assembly.GetEntryAssembly().GetName().Version.ToString());
			string path = Environment.CurrentDirectory;
			// Keeps the text before the first colon, for example "C" from a path starting with
			// "C:". A path with no colon, such as a network share, gives an empty name, which
			// matches no drive.
			string driverName = path.Substring(0, Math.Max(path.IndexOf(':'), 0));
			UnmanagedLog.WriteLog("driver capacity:" + SystemInfo.GetDriveTotalSizeGb(driverName) + ":");
			UnmanagedLog.WriteLog("driver type:" + SystemInfo.GetDriveFormat(driverName));
			UnmanagedLog.WriteLog("driver free space:" + SystemInfo.GetDriveFreeSpaceGb(driverName) + ":");

			UnmanagedLog.WriteLog(string.Format("process memory:{0}", SystemInfo.GetCurrentProcessMemoryMb()));
		}

		#endregion

		#region seh exception analyze

		/// <summary>
		/// 异常信息解析
		/// </summary>
		/// <param name="exceptionPointers">异常指针</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DumpAnalyze(IntPtr exceptionPointers, ref ExceptionInfo info)
		{
			// The pointer must address an exception pointers block, as handed to a native
			// exception filter; its ExceptionRecord field is then read as a second structure.
			ExceptionPointers exception = (ExceptionPointers)Marshal.PtrToStructure(exceptionPointers, typeof(ExceptionPointers));
			ExceptionRecordBlock vExceptRecord = (ExceptionRecordBlock)Marshal.PtrToStructure(exception.ExceptionRecord, typeof(ExceptionRecordBlock));
			UnmanagedLog.WriteLog("exceptioncode:" + vExceptRecord.ExceptionCode.ToString("x"));
			UnmanagedLog.WriteLog("exceptionflags:" + vExceptRecord.ExceptionFlags.ToString("x"));
			UnmanagedLog.WriteLog("exceptionaddress:" + vExceptRecord.ExceptionAddress.ToString("x"));
			UnmanagedLog.WriteLog(string.Format("numberparameters:{0}", vExceptRecord.NumberParameters));

			// Codes are stored as lowercase hex without a prefix; the lookup below adds 0x, so a
			// code of 0x1F is looked up as 0x1f.
			info.ExceptionCode = vExceptRecord.ExceptionCode.ToString("x");
			info.ExceptionFlags = vExceptRecord.ExceptionFlags.ToString("x");
			info.ExceptionAddress = vExceptRecord.ExceptionAddress.ToString("x");

			string message = "0x" + info.ExceptionCode;
			if(ExceptionInfo.ExceptionDescriptions.ContainsKey(message))
			{
				info.InfoFromCode = ExceptionInfo.ExceptionDescriptions[message];
			}

			// 输出参数
			for (int i = 0; i < vExceptRecord.NumberParameters; i++)
			{
				// Each parameter is logged with a hex index, for example index 10 as 0xa.
				UnmanagedLog.WriteLog(String.Format("exceptionInformation[{0}]: {1}", "0x" + i.ToString("x"), vExceptRecord.ExceptionInformation[i]));
			}

			// 获取报错模块
			ModuleEntry memoryInfo = new ModuleEntry();
			// VirtualQuery fills in the region holding the faulting address. Its AllocationBase is
			// the base of the module mapped there, which GetModuleFileName accepts as a module
			// handle. A return of 0 means the query failed.
			int check = NativeMethods.VirtualQuery(vExceptRecord.ExceptionAddress, ref memoryInfo, Marshal.SizeOf(typeof(ModuleEntry)));
			if (check == 0)
			{
				UnmanagedLog.WriteLog(String.Format("获取模块出错:VirtualQuery = {0}", Marshal.GetLastWin32Error()));
			}
			else
			{
				// 32767 characters is the longest extended-length path Windows allows.
				StringBuilder strResult = new StringBuilder(32767);
				int result = NativeMethods.GetModuleFileName(memoryInfo.AllocationBase, strResult, strResult.Capacity);
				if (result == 0)
				{
					UnmanagedLog.WriteLog(String.Format("获取模块出错:GetModuleFileName = {0}", Marshal.GetLastWin32Error()));
				}
				else
				{
					UnmanagedLog.WriteLog("异常所在模块：" + strResult.ToString());

					info.ExceptionModule = strResult.ToString();
				}
			}

			// 尝试获取异常所在模块名以及方法名
			IntPtr hProcess = NativeMethods.GetCurrentProcess();
			// Passing true loads symbols for every module in the process; a failure is only
			// logged, and the lookups below still run and log their own errors.
			bool isInitialized = SymbolApi.SymInitialize(hProcess, null, true);
			if (!isInitialized)
			{
				UnmanagedLog.WriteLog(string.Format("符号库初始化失败:SymInitialize = {0}", Marshal.GetLastWin32Error()));
			}

			SymbolInfo symbolInfo = SymbolInfo.Create();
			ulong address;
			uint unDisplacement;
			// IntPtr has no direct conversion to ulong, so the address passes through long.
			if (SymbolApi.SymFromAddr(hProcess, (ulong)(long)vExceptRecord.ExceptionAddress, out address, ref symbolInfo))
			{
				StackFrameInfo lineInfo = new StackFrameInfo();
				// A failed line lookup is logged, but the name line below is still written with
				// whatever file and line the default StackFrameInfo holds.
				if (!SymbolApi.SymGetLineFromAddr64(hProcess, (ulong)(long)vExceptRecord.ExceptionAddress, out unDisplacement, ref lineInfo))
				{
					UnmanagedLog.WriteLog(String.Format("获取异常代码行所在文件名、行数错误:SymGetLineFromAddr64 = {0}", Marshal.GetLastWin32Error()));
				}

				UnmanagedLog.WriteLog(String.Format("Name: {0}, FileName: {1}, LineNumber: {2}", symbolInfo.Name, lineInfo.GetFileName(), lineInfo.LineNumber));

				// InfoFromAddress is set only when SymFromAddr succeeds; otherwise info keeps the
				// value it came in with.
				info.InfoFromAddress = string.Format("Name: {0}, FileName: {1}, LineNumber: {2}", symbolInfo.Name, lineInfo.GetFileName(), lineInfo.LineNumber);
			}
			else
			{
				UnmanagedLog.WriteLog(String.Format("获取异常地址上下文错误:SymFromAddr = {0}", Marshal.GetLastWin32Error()));
			}
		}

		#endregion

		#region managed exception handle

		/// <summary>
		/// 托管异常处理
		/// </summary>
		/// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ManagedExceptionHandle(EventArgs e)
		{
			// The dispatcher case is tested first and logs the thread, message and stack;
			// AppDomain event args log the exception object's full text; any other args fall back
			// to their own ToString.
			if (e is DispatcherUnhandledExceptionEventArgs)
			{
				DispatcherUnhandledExceptionEventArgs args = e as DispatcherUnhandledExceptionEventArgs;
				UnmanagedLog.WriteLog("线程：" + args.Dispatcher.Thread.ManagedThreadId.ToString() + "\r\n异常消息：" + args.Exception.Message + "\r\n异常信息：" + args.Exception.StackTrace);
			}
			else if (e is UnhandledExceptionEventArgs)
			{
				UnhandledExceptionEventArgs args = e as UnhandledExceptionEventArgs;
				UnmanagedLog.WriteLog("异常信息：" + args.ExceptionObject.ToString());
			}
			else
			{
				UnmanagedLog.WriteLog("异常信息：" + e.ToString());
			}

			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// The dump name carries a millisecond timestamp; BaseDirectory normally ends with a
			// separator, so plain concatenation places the file in the base directory.
			string exceptionFilePath = string.Format("Manmp-{0}.dmp", DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-fff"));
			// GetExceptionPointers passes whatever exception pointers this thread currently holds,
			// so the dump can record that exception's context.
			CrashDumpRecord.Write(baseDirectory + exceptionFilePath, DumpType.MiniDumpNormal, System.Runtime.InteropServices.Marshal.GetExceptionPointers());
		}

		#endregion
		#endregion
	}
}
