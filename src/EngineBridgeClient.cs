/*
 * Runs scripts by exchanging one line of JSON per call with a long-lived engine child process over
 * its redirected standard input and output. A ScriptRequest is serialized with Newtonsoft.Json and
 * written as one line, and the engine's one-line reply is read back as a ScriptResponse. That
 * reply carries outputs plus State and SharedState dictionaries back to the caller. ScriptProcess
 * starts the engine on the first Execute and starts a new one once the old one has exited. It
 * tears the engine down through Stop after a timeout, an empty reply or a reply that deserializes
 * to null.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Strings;

namespace ScriptHost
{
    /// <summary>
    /// Request line sent to the engine; with no renaming attributes, Newtonsoft uses these property
    /// names as the JSON keys.
    /// </summary>
    internal sealed class ScriptRequest
    {
        public string? Language { get; set; }

        public string? Script { get; set; }

        public object[]? Inputs { get; set; }

        public int OutputCount { get; set; }

        public Dictionary<string, object?>? State { get; set; }

        public Dictionary<string, object?>? SharedState { get; set; }
    }

    /// <summary>
    /// Reply line read from the engine; Ok decides whether Execute returns it or throws with Error.
    /// </summary>
    internal sealed class ScriptResponse
    {
        public bool Ok { get; set; }

        public string? Error { get; set; }

        public object?[]? Outputs { get; set; }

        public Dictionary<string, object?>? State { get; set; }

        public Dictionary<string, object?>? SharedState { get; set; }
    }

    internal sealed class ScriptProcess : IDisposable
    {
        /// <summary>
        /// Held for the whole of Execute so only one request is on the pipe at a time and each
        /// reply pairs with its request.
        /// </summary>
        private readonly object syncRoot = new object();

        private readonly string enginePath;

        /// <summary>
        /// When true, the engine path is passed as an argument to another program instead of being
        /// launched directly.
        /// </summary>
        private readonly bool useDotnet;

        private readonly Action<string>? log;

        /// <summary>
        /// Set together with input and output in EnsureStarted, and cleared together in Stop.
        /// </summary>
        private Process? process;

        private StreamWriter? input;

        private StreamReader? output;

        public ScriptProcess(string enginePath, bool useDotnet, Action<string>? log)
        {
            this.enginePath = enginePath;
            this.useDotnet = useDotnet;
            this.log = log;
        }

        /// <summary>
        /// Null inputs, state and sharedState become empty values, so the JSON holds [] and {}
        /// rather than null. A timeoutSeconds of zero or less waits for the reply with no limit.
        /// </summary>
        public ScriptResponse Execute(string? language, string? script, object[]? inputs, int outputCount, double timeoutSeconds,
                   Dictionary<string, object?>? state, Dictionary<string, object?>? sharedState)
        {
            lock (syncRoot)
            {
                this.EnsureStarted();

                ScriptRequest request = new ScriptRequest
                {
                    Language = language,
                    Script = script,
                    Inputs = inputs ?? new object[0],
                    OutputCount = outputCount,
                    State = state ?? new Dictionary<string, object?>(),
                    SharedState = sharedState ?? new Dictionary<string, object?>()
                };

                string json = JsonConvert.SerializeObject(request);
                input!.WriteLine(json);
                input.Flush();

                this.Log(StringTable.GetString233());

                string? responseLine;
                if (timeoutSeconds <= 0)
                {
                    responseLine = output!.ReadLine();
                }
                else
                {
                    // The read runs on a pool thread so Wait can bound it, for example 2.5 becomes
                    // a 2.5 second limit. On timeout Stop kills the engine, and the next Execute
                    // starts a fresh one.
                    Task<string?> readTask = Task.Run(this.ReadResponseLine);
                    if (!readTask.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                    {
                        string pid = process != null ? process.Id.ToString() : StringTable.GetString234();
                        this.Stop();
                        throw new TimeoutException(language + StringTable.GetString235() + timeoutSeconds + StringTable.GetString236() + enginePath + StringTable.GetString237() + pid);
                    }

                    responseLine = readTask.Result;
                    this.Log(StringTable.GetString238() + (responseLine ?? StringTable.GetString234()));
                }

                // A null line means the engine closed its output, so the process is dropped and
                // restarted on the next call.
                if (string.IsNullOrWhiteSpace(responseLine))
                {
                    this.Stop();
                    throw new Exception(StringTable.GetString239());
                }

                ScriptResponse? response = JsonConvert.DeserializeObject<ScriptResponse>(responseLine);
                if (response == null)
                {
                    this.Stop();
                    throw new Exception(StringTable.GetString240() + responseLine);
                }

                // An error reported by the engine keeps the process running, because its request
                // and reply stayed in step.
                if (!response.Ok)
                {
                    throw new Exception(response.Error ?? StringTable.GetString241());
                }

                return response;
            }
        }

        private void EnsureStarted()
        {
            // A live engine is reused across calls, so State kept inside the engine process can
            // survive between requests.
            if (process != null && !process.HasExited)
            {
                return;
            }

            // An engine that has exited still holds its handle and pipes until they are released.
            this.Stop();

            if (string.IsNullOrWhiteSpace(enginePath) || !File.Exists(enginePath))
            {
                throw new Exception(StringTable.GetString242() + (enginePath ?? StringTable.GetString234()));
            }

            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Only replies are decoded as UTF-8; standard input keeps the default encoding.
            startInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;

            if (useDotnet)
            {
                startInfo.FileName = StringTable.GetString243();
                startInfo.Arguments = StringTable.GetString222() + enginePath + StringTable.GetString222();
            }
            else
            {
                startInfo.FileName = enginePath;
                startInfo.Arguments = StringTable.GetString18();
            }

            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            // With standard error not redirected, no pipe is made for it, so nothing here has to
            // drain it.
            startInfo.RedirectStandardError = false;
            startInfo.CreateNoWindow = true;

            process = Process.Start(startInfo);

            if (process == null)
            {
                throw new Exception(StringTable.GetString244());
            }

            this.Log(StringTable.GetString245() + process.Id);

            input = process.StandardInput;
            output = process.StandardOutput;

            // Waits up to 200 ms. An engine that exits that fast counts as a failed start, and its
            // exit code is reported. The fields stay set until the next EnsureStarted sees
            // HasExited and calls Stop.
            if (process.WaitForExit(200))
            {
                throw new Exception(StringTable.GetString246() + process.Id
                                    + StringTable.GetString247() + startInfo.FileName
                                    + StringTable.GetString248() + startInfo.Arguments
                                    + StringTable.GetString249() + process.ExitCode);
            }
        }

        /// <summary>
        /// Each step has its own catch so a failed Kill still lets the pipes and handle be
        /// disposed. Nulling the fields makes repeated calls harmless and forces a new start.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                }
            }
            catch
            {
            }

            try
            {
                if (input != null)
                {
                    input.Dispose();
                }
            }
            catch
            {
            }

            try
            {
                if (output != null)
                {
                    output.Dispose();
                }
            }
            catch
            {
            }

            try
            {
                if (process != null)
                {
                    process.Dispose();
                }
            }
            catch
            {
            }

            input = null;
            output = null;
            process = null;
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void Log(string? message)
        {
            // Does nothing without a log callback; a null message is passed on as an empty string.
            this.log?.Invoke(message ?? string.Empty);
        }

        private string? ReadResponseLine()
        {
            // Runs on the pool thread started by Execute and reads the same stream as the untimed
            // path.
            return output!.ReadLine();
        }
    }
}
