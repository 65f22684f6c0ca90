using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.TestChart
{
    /// <summary>
    /// @class      ITestChartRepository
    /// @brief      Interface to get test chart repository 
    /// @Date     	2014/11/07
    /// </summary>
    public interface ITestChartRepository
    {
        /// <summary>
        /// Gets all test chart
        /// </summary>
        /// <value>
        /// return all test chart.
        /// </value>
        IEnumerable<TestChartInfo> GetAll();

        /// <summary>
        /// Finds the test chart by status
        /// </summary>
        /// <param name="status">The status</param>
        /// <value>
        /// return the test chart.
        /// </value>
        IEnumerable<TestChartInfo> FindTestChartByStatus(TestChartStatus status);

        /// <summary>
        /// Finds the test chart by id
        /// </summary>
        /// <param name="guid">The guid</param>
        /// <value>
        /// return the test chart.
        /// </value>
        TestChartInfo FindById(string guid);

        /// <summary>
        /// Create a new test chart.
        /// </summary>
        /// <param name="info">The test chart entity</param>
        void Create(TestChartInfo info);

        /// <summary>
        /// Updates the test chart.
        /// </summary>
        /// <param name="info">The test chart entity</param>
        void Update(TestChartInfo info);

        /// <summary>
        /// Deletes the test chart.
        /// </summary>
        /// <param name="info">The entity</param>
        void Delete(TestChartInfo info);
    }
}
