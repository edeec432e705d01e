/*
 * Runs LINQ materialization and aggregation calls inside a retry loop. Every method tries its
 * operation up to retries times and returns the first result obtained without an exception. After
 * the last failed attempt it throws the exception object caught last. No state is shared between
 * calls. Each attempt enumerates the source again, so a query-backed source is re-executed on
 * every try.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caldazo.Academy.Lib.Entities.EntityQueries.Extensions
{
    internal static class EnumerableExtensions
    {
        private const int _RETRIES = 3;
        

        /// <summary>
        /// This holds for every method here: with retries at 0 or below the loop never runs,
        /// exception stays null, and the throw raises a NullReferenceException.
        /// </summary>
        public static List<T> ToListWithRetry<T>(this IEnumerable<T> enumerable, int retries = _RETRIES)
        {
            Exception exception = null;
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    return enumerable.ToList();                    
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            throw exception;
        }

        public static T FirstOrDefaultWithRetry<T>(this IEnumerable<T> enumerable, int retries = 3)
        {
            Exception exception = null;
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    return enumerable.FirstOrDefault();

                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            throw exception;

        }

        /// <summary>
        /// The parameter is IEnumerable&lt;T&gt;, so Sum binds to Enumerable.Sum. A query source is
        /// read into memory and summed there, null selector results are skipped, and an empty
        /// source gives 0.
        /// </summary>
        public static decimal? SumWithRetry<T>(this IEnumerable<T> enumerable, Func<T, decimal?> selector, int retries = 3)
        {
            Exception exception = null;
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    return enumerable.Sum(selector);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            throw exception;

        }

        /// <summary>
        /// Binds to Enumerable.Max in the same way; with a nullable DateTime selector an empty
        /// source gives null instead of throwing.
        /// </summary>
        public static DateTime? MaxWithRetry<T>(this IEnumerable<T> enumerable, Func<T, DateTime?> selector, int retries = 3)
        {
            Exception exception = null;
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    return enumerable.Max(selector);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            throw exception;
        }
    

        public static IEnumerable<T> ForeachWithRetry<T>(this IEnumerable<T> enumerable, Action<T> action, int retries = 3)
        {
            Exception exception = null;
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    return Touchless.Shared.Extensions.Extensions.ForEach<T>(enumerable, action);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            throw exception;
        }

        /// <summary>
        /// Null arguments throw before the loop and are not retried. func receives the source typed
        /// as IEnumerable&lt;T&gt;, so the operators it applies bind to LINQ to Objects:
        /// q.FirstOrDefault(predicate) reads the whole source and filters in memory.
        /// </summary>
        public static TRet Retry<TRet, T>(
            this IEnumerable<T> enumerable,        
            Func<IEnumerable<T>, TRet> func,            
            int retries = 3)
        {
            if (enumerable == null)
            {
                throw new System.ArgumentNullException("enumerable");
            }
            if (func == null)
            {
                throw new System.ArgumentNullException("func");
            }

            Exception exception = null;
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    return func(enumerable);                                                            
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            throw exception;
        }
    }
}
