using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RemoteComService = MELTELIO.SCADA.RemoteCom.Service;
using RemoteComDto = MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Util;

public static class Reader
{
    static readonly HashSet<RemoteComDto.ErrorCode> ErrorCodesRetry = new HashSet<RemoteComDto.ErrorCode>()
    {
        RemoteComDto.ErrorCode.Connection,
        RemoteComDto.ErrorCode.TimeOutSend,
    };

    /// <summary>
    /// Reads a list block after block on one range until the range has no more blocks, and gives
    /// the items of all blocks. A list whose replies hold fewer entries per block than the range's
    /// default asks for the count they hold, since a block with fewer entries than asked ends it.
    /// </summary>
    public static async Task<List<T>> ReadBlocksAsync<T>(Func<RemoteComService.Range, Task<IEnumerable<T>>> read, ushort cntEntriesPerBlockRequest = 65535)
    {
        var range = new RemoteComService.Range(cntEntriesPerBlockRequest: cntEntriesPerBlockRequest);
        var items = new List<T>();
        while (range.HasMoreBlocks())
        {
            items.AddRange(await read(range));
        }
        return items;
    }

    /// <summary>
    /// Returns at once if reading is not requested. A request while another loop holds lockRead
    /// hands its condition to that loop, so only one loop runs per lock and it reads for as long as
    /// the newest request holds.
    /// </summary>
    public static async Task ReadLoopingAsync(Func<Task> read, Func<bool> isRequested, int millisecondsDelay, LockRead lockRead)
    {
        if (!isRequested())
        {
            return;
        }

        lockRead.IsRequested = isRequested;
        if (!lockRead.IsReading)
        {
            lockRead.IsReading = true;

            try
            {
                // The newest condition is checked again each pass, so clearing it stops the loop
                // after the current read and wait.
                while (lockRead.IsRequested())
                {
                    var dateTimeStart = DateTime.Now;

                    try
                    {
                        await read();
                    }
                    catch (RemoteComService.ServiceException ex)
                    {
                        // Ignore read timeouts caused by server load etc.
                        // The next tick will retry the operation.
                        if (!ErrorCodesRetry.Contains(ex.ErrorCode))
                        {
                            // Any other service error ends the loop and propagates to the caller;
                            // the finally still releases the lock.
                            throw;
                        }
                    }

                    // Subtracting the read time keeps a fixed pace: with 1000 ms delay and a 300
                    // ms read, the wait is 700 ms.
                    var millisecondsWait = millisecondsDelay - (int)(DateTime.Now - dateTimeStart).TotalMilliseconds;
                    // A read slower than the delay starts the next read with no wait.
                    if (millisecondsWait > 0)
                    {
                        await Task.Delay(millisecondsWait);
                    }
                }
            }
            finally
            {
                lockRead.IsReading = false;
            }
        }
    }
}
