/*
 * Sends the program's print requests to one handler object that does the printing on the thread
 * that pumps its messages. Initialize must come first. It creates the handler and either runs it
 * under Application.Run on a new thread or, when AsynchronousAction.WithoutWindow is set, creates
 * its window handle on the calling thread. Each print method and the printer query forward to the
 * handler, and do nothing or return false until it exists. Terminate posts the handler's shutdown
 * to that thread.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using System.Drawing;

namespace Caldazo.Academy.Lib.Print
{
    public class PrintManager : SingletonPattern<PrintManager>, TalnoZa.Dispose.IntelliDisposable
    {
        /// <summary>
        /// Set by Initialize and set back to null by Terminate on the handler's own thread; the
        /// public members test it before forwarding.
        /// </summary>
        private PrintManagerEventHandle _printManagerEventHandle;

        protected override void OnCreate()
        {
            base.OnCreate();
            // Terminated with the program's background work, which ends the handler's thread.
            SingletonPattern<TalnoZa.Dispose.IntelliDispose>.Instance.Register(this);
        }

        [STAThread]
        private void StartEventHandle()
        {
            _printManagerEventHandle = new PrintManagerEventHandle();
            // Mono's X11 driver crashes now and then (in XFilterEvent) with a second thread pumping
            // windows: there the hidden window is made on the thread that starts the manager, and
            // that thread's loop runs the jobs.
            if (TalnoZa.Asynchronous.AsynchronousAction.WithoutWindow)
            {
                // Reading Handle makes WinForms create the window handle now, on this thread, so
                // BeginInvoke calls later run on this thread's message loop; the value itself is
                // not used.
                var handle = _printManagerEventHandle.Handle;
                return;
            }
            // Application.Run gives the handler a message loop on a thread of its own, which
            // Terminate's BeginInvoke reaches.
            new Thread(() =>
                System.Windows.Forms.Application.Run(_printManagerEventHandle)).Start();
        }

        public void Terminate()
        {
            if (_printManagerEventHandle.IsNull())
                return;

            System.Windows.Forms.MethodInvoker method = null;
            try
            {
                // BeginInvoke returns at once, so the shutdown and the clearing of the field
                // happen later on the handler's thread; a call made right after Terminate can
                // still reach the handler.
                _printManagerEventHandle.BeginInvoke(method ?? (method = () =>
                                                          {
                                                              // Tested again because an earlier posted Terminate
                                                              // may already have cleared the field by the time
                                                              // this runs.
                                                              if (_printManagerEventHandle.IsNull())
                                                                  return;

                                                              _printManagerEventHandle.Terminate();
                                                              _printManagerEventHandle = null;
                                                          }));
            }
            catch
            {
                // ignored
            }
        }

        public void Print(string text, string title, string printerName = "")
        {
            if (_printManagerEventHandle == null) return;
            _printManagerEventHandle.Print(text, title, printerName);
        }

        public void Print2(string text, string title, string printerName = "")
        {
            if (_printManagerEventHandle == null) return;
            _printManagerEventHandle.Print2(text, title, printerName);
        }

        public bool IsWindowsPrinter(string printerName)
        {
            if (_printManagerEventHandle != null)
            {
                bool windowsPrinter = _printManagerEventHandle.IsWindowsPrinter(printerName);
                return windowsPrinter;
            }
            return false;
        }

        public Font DefaultFont { get; set; }

        /// <summary>
        /// A constant 40; no printer is asked for it.
        /// </summary>
        public int PrinterColumns => 40;

        internal void Print(List<PrintPart> printParts, string title, string printerName, decimal pageWidth)
        {
            if (_printManagerEventHandle == null) return;
            _printManagerEventHandle.Print(printParts, title, printerName, pageWidth);
        }

        public void Initialize()
        {
            StartEventHandle();
        }
    }
}
