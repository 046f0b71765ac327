/*
 * Gathers the results of all pages into one report result. The report counts as an error when any
 * page has one; page messages are joined line by line, and exceptions from all pages are flattened
 * into one list. A page counts as an error as soon as it holds any message or any exception, so a
 * single recorded failure is enough.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Shared
{
    public class ConversionResult
    {
        public ResultClass Result 
        {
            get
            {
                if (!resultList.Any(p => p.Result == PageConversionResult.ResultClass.Error))
                    return ResultClass.Success;

                return ResultClass.Error;
            }
        }

        /// <summary>
        /// Pages with a null or empty message are skipped, so a report without errors has an empty
        /// message.
        /// </summary>
        public string Message => string.Join("\n", resultList.Select(p => p.Message).Where(p => !p.IsNullOrEmpty()));

        public double ExecutionTime;

        public IEnumerable<Exception> EachExceptions =>
            resultList.SelectMany(p => p.Causes).DistinctByStackTrace().Where(p => p != null);

        private IList<PageConversionResult> resultList = new List<PageConversionResult>();

        internal void AddPageConversionResult(PageConversionResult result)
        {
            resultList.Add(result);
        }

        public enum ResultClass
        {
            Success,
            Error
        }
    }

    class PageConversionResult
    {
        public ResultClass Result
        {
            get
            {
                if (!messageList.Any() && !Causes.Any())
                    return ResultClass.Success;

                return ResultClass.Error;
            }
        }

        public string Message => string.Join("\n", messageList);

        public void AddMessage(string msg)
        {
            messageList.Add(msg);
        }

        public void AddException(Exception ex)
        {
            Causes.Add(ex);
        }

        private IList<string> messageList = new List<string>();
        public IList<Exception> Causes { get; } = new List<Exception>();

        public enum ResultClass
        {
            Success,
            Error
        }
    }
}
