/*
 * Abstract base whose subclasses implement Save, writing a quiz and its properties to a named
 * file.
 */
namespace TELRELOR.Writers
{
	public abstract class Writer
	{
		public abstract bool Save(string filename, Quiz quiz, QuizProperties qpProps);
	}
}
