/*
 * Reads a survey's questions and a question's answer options, each ordered by Order_No with the
 * row id as tie-break, so equal order numbers still come back in a fixed order.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class SurveyDAL
    {
        public static DataTable GetQuestionsBySurveyID(int surveyId)
        {
            return DataAccess.GetDataTable("SELECT Question_ID, Survey_ID, Text, Order_No FROM T_SurveyQuestions WHERE Survey_ID=@surveyId ORDER BY Order_No, Question_ID", new { surveyId });
        }

        public static DataTable GetQuestionOptionsByQID(int questionID)
        {
            return DataAccess.GetDataTable("SELECT Option_ID, Question_ID, Answer_Option, Order_No FROM T_SurveyQuestionOptions WHERE Question_ID=@questionID ORDER BY Order_No, Option_ID", new { questionID });
        }
    }
}
