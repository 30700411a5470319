/*
 * Builds WPF Storyboards that play scene-switch effects on a foreground element and, for one
 * effect, on its background element as well. The public entry maps a Type value to one of six
 * private builders and returns the assembled storyboard without starting it. Every builder
 * animates Opacity, and most also animate the ScaleTransform at index 1 and the TranslateTransform
 * at index 2 inside the element's TransformGroup render transform. DurationSecond sets the
 * storyboard's total length, and EffectInInterval and EffectOutInterval set how long the entry and
 * exit parts take. Callers must give the targeted elements that TransformGroup layout before
 * beginning a storyboard that uses those paths.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
 
namespace Selnevel.QuickMenu.Showcase.Transition
{
  /// <summary>
  /// 演出シーン切り替えの動画生成。
  /// </summary>
  internal static class Factory
  {
    /// <summary>
    /// 切り替え演出を指定し、動画を生成する。
    /// </summary>
    /// <param name="type">演出タイプ。</param>
    /// <param name="duration">演出時間[秒]。</param>
    /// <param name="foreground">フォアグラウンドのコントロール。（透過処理をかけるコントロール）</param>
    /// <param name="background">バックグラウンドのコントロール（切り替え演出処理を行う際の親コントロール）</param>
    /// <returns>動画。</returns>
    public static Storyboard CreateTransitionStoryboard(Type type,double duration, FrameworkElement foreground, FrameworkElement background, double EffectInInterval, double EffectOutInterval )
    {
      // Dispatches on the effect type; Proposal maps to the result builder, which is the only one
      // that also animates the background element.
      switch(type)
      {
        case Type.Fade: return CreateFadeTransition(duration, foreground, background, EffectInInterval, EffectOutInterval  );
        case Type.SlideIn: return CreateSlideTransition(duration, foreground, background, EffectInInterval, EffectOutInterval);
        case Type.Move: return CreateMoveTransition(duration, foreground, background, EffectInInterval, EffectOutInterval);
        case Type.Zoom: return CreateZoomTransition(duration, foreground, background, EffectInInterval, EffectOutInterval);
        case Type.Proposal: return CreateResultTransition(duration, foreground, background, EffectInInterval, EffectOutInterval);
		case Type.BlackOut: return CreateBlackTransition(duration, foreground, background, EffectInInterval, EffectOutInterval);
      }
      // Any Type value not matched above yields null instead of a storyboard, so callers must
      // check the result before calling Begin on it.
      return null;
    }


#region 演出タイプ：フェードイン、フェードアウト
    /// <summary>
    /// フェードイン、フェードアウトの演出動画を生成する。
    /// </summary>
    /// <param name="DurationSecond">演出時間[秒]</param>
    /// <param name="ForegroundControl">フォアグラウンドのコントロール。（透過処理をかけるコントロール）</param>
    /// <param name="BackgroundControl">バックグラウンドのコントロール（切り替え演出処理を行う際の親コントロール）</param>
    /// <returns>フェードイン、フェードアウトの演出動画。</returns>
    static Storyboard CreateFadeTransition(double DurationSecond, FrameworkElement ForegroundControl, FrameworkElement BackgroundControl, double EffectInInterval, double EffectOutInterval)
    {
      // Opacity rises 0 to 1 over EffectInInterval from time zero, then falls 1 to 0 over
      // EffectOutInterval, ending exactly at DurationSecond. The scale and translate animations
      // only hold fixed values for the whole run.
      Storyboard story = new Storyboard();
      //不透明
      double dbFormOpacity = 1D;
      //透明
      double dbFadeOpacity = 0D;

      Duration EffectInDuration  = new Duration(TimeSpan.FromSeconds(EffectInInterval));
      Duration EffectOutDuration = new Duration(TimeSpan.FromSeconds(EffectOutInterval));
      Duration AllDuration = new Duration(TimeSpan.FromSeconds(DurationSecond));

      //※表面フォームの演出開始。
      DoubleAnimation FadeIn = new DoubleAnimation(dbFadeOpacity, dbFormOpacity, EffectInDuration);
      DoubleAnimation FadeOut = new DoubleAnimation(dbFormOpacity, dbFadeOpacity, EffectOutDuration );

      FadeIn.BeginTime = TimeSpan.FromSeconds(0);

      // FadeOut starts so that it finishes at the storyboard's end. With DurationSecond 3,
      // EffectInInterval 0.5 and EffectOutInterval 0.5, FadeIn runs 0 to 0.5 s, FadeIn's held end
      // value keeps opacity at 1 until 2.5 s, and FadeOut runs from 2.5 s to 3.0 s.
      FadeOut.BeginTime = TimeSpan.FromSeconds(DurationSecond - EffectOutInterval);

      // The parenthesised, owner-qualified form lets the path resolve against any UIElement rather
      // than one particular XAML class.
      Storyboard.SetTargetProperty(FadeIn, new PropertyPath("(UIElement.Opacity)"));
      Storyboard.SetTargetProperty(FadeOut, new PropertyPath("(UIElement.Opacity)"));
      // Both a target name and a direct Target object are set. The direct Target takes precedence
      // when the storyboard resolves its targets, so the element is found even outside a name
      // scope.
      Storyboard.SetTargetName(FadeIn, ForegroundControl.Name);
      Storyboard.SetTargetName(FadeOut, ForegroundControl.Name);
      Storyboard.SetTarget(FadeIn,ForegroundControl);
      Storyboard.SetTarget(FadeOut, ForegroundControl);
      // Storyboard.Duration caps the whole timeline; any child animation that would run past this
      // length is cut off at it.
      story.Duration = AllDuration;
      story.Children.Add(FadeIn);
      story.Children.Add(FadeOut);


      // From and To are both 1, so the scale does not move. This pins ScaleX and ScaleY at 1 for
      // the full duration and replaces any value left on that transform while the storyboard holds
      // it.
      DoubleAnimation FormScaleX = new DoubleAnimation(1, 1, AllDuration);
      DoubleAnimation FormScaleY = FormScaleX.Clone();
      // Index 1 of the element's TransformGroup must be a ScaleTransform and index 2 a
      // TranslateTransform. If the RenderTransform lacks that layout, resolving these paths fails
      // when the storyboard begins.
      Storyboard.SetTargetProperty(FormScaleX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleX)"));
      Storyboard.SetTargetProperty(FormScaleY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleY)"));
      Storyboard.SetTargetName(FormScaleX, ForegroundControl.Name);
      Storyboard.SetTargetName(FormScaleY, ForegroundControl.Name);
      Storyboard.SetTarget(FormScaleX, ForegroundControl);
      Storyboard.SetTarget(FormScaleY, ForegroundControl);
      story.Children.Add(FormScaleX);
      story.Children.Add(FormScaleY);

      // Despite their names, FormTranslateX is bound to TranslateTransform.Y and FormTranslateY to
      // TranslateTransform.X. Together they hold both offsets at 0.
      DoubleAnimation FormTranslateX = new DoubleAnimation(0, 0, AllDuration);
      DoubleAnimation FormTranslateY = FormTranslateX.Clone();
      Storyboard.SetTargetProperty(FormTranslateX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.Y)"));
      Storyboard.SetTargetName(FormTranslateX, ForegroundControl.Name);
      Storyboard.SetTarget(FormTranslateX, ForegroundControl);
      story.Children.Add(FormTranslateX);
      Storyboard.SetTargetProperty(FormTranslateY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.X)"));
      Storyboard.SetTargetName(FormTranslateY, ForegroundControl.Name);
      Storyboard.SetTarget(FormTranslateY, ForegroundControl);
      story.Children.Add(FormTranslateY);
      return story; 
    }

#endregion

#region 演出タイプ：スライドイン
    /// <summary>
    /// スライド演出動画を生成する。
    /// </summary>
    /// <param name="DurationSecond">演出時間[秒]</param>
    /// <param name="ForegroundControl">フォアグラウンドのコントロール。（透過処理をかけるコントロール）</param>
    /// <param name="BackgroundControl">バックグラウンドのコントロール（切り替え演出処理を行う際の親コントロール）</param>
    /// <returns>移動演出動画。</returns>
    static Storyboard CreateSlideTransition(double DurationSecond, FrameworkElement ForegroundControl, FrameworkElement BackgroundControl, double EffectInInterval, double EffectOutInterval)
    { 
      // The foreground enters horizontally from the right edge of the background and then stays
      // put. Opacity, scale and vertical offset are pinned, so only the X offset changes.
      Storyboard story = new Storyboard();
      // コントロールの x方向初期位置と終端位置
      double startX = BackgroundControl.ActualWidth;
      double endX = 0;

      // その他の初期値。
      double dbFormOpacity = 1D;

      Duration duration = new Duration(TimeSpan.FromSeconds(DurationSecond));

      // Key frames with no easing function interpolate linearly. With width 800, DurationSecond 3
      // and EffectInInterval 0.5, X falls from 800 to 0 during 0 to 0.5 s, stays 0 through the
      // frame at 2.5 s, and keeps that last value until the storyboard ends at 3 s.
      DoubleAnimationUsingKeyFrames slide = new DoubleAnimationUsingKeyFrames();
      slide.KeyFrames.Add(new EasingDoubleKeyFrame(startX, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
      slide.KeyFrames.Add(new EasingDoubleKeyFrame(endX, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(EffectInInterval))));
      // This frame repeats endX, so after the entry interval X never changes again.
      slide.KeyFrames.Add(new EasingDoubleKeyFrame(endX, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(DurationSecond - EffectInInterval))));
      Storyboard.SetTargetProperty( slide, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.X)")); 
      Storyboard.SetTargetName(slide, ForegroundControl.Name);
      Storyboard.SetTarget(slide, ForegroundControl );
			story.Duration= duration;
      story.Children.Add(slide);

      //※表示の不透明、拡張、位置初期化はしない
      DoubleAnimation FormOpacity = new DoubleAnimation(dbFormOpacity, dbFormOpacity, duration);
      Storyboard.SetTargetProperty(FormOpacity, new PropertyPath("(UIElement.Opacity)"));
      Storyboard.SetTargetName(FormOpacity, ForegroundControl.Name);
      Storyboard.SetTarget(FormOpacity, ForegroundControl);
      story.Children.Add(FormOpacity);


      DoubleAnimation FormScaleX = new DoubleAnimation(1, 1, duration);
      DoubleAnimation FormScaleY = FormScaleX.Clone();
      Storyboard.SetTargetProperty(FormScaleX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleX)"));
      Storyboard.SetTargetProperty(FormScaleY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleY)"));
      Storyboard.SetTargetName(FormScaleX, ForegroundControl.Name);
      Storyboard.SetTargetName(FormScaleY, ForegroundControl.Name);
      Storyboard.SetTarget(FormScaleX, ForegroundControl);
      Storyboard.SetTarget(FormScaleY, ForegroundControl);
      story.Children.Add(FormScaleX);
      story.Children.Add(FormScaleY);

      // Only the Y offset is pinned here. X is driven by the key-frame slide above, and a second X
      // animation in the same storyboard would compete with it.
      DoubleAnimation FormTranslateX = new DoubleAnimation(0, 0, duration);
      Storyboard.SetTargetProperty(FormTranslateX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.Y)"));
      Storyboard.SetTargetName(FormTranslateX, ForegroundControl.Name);
      Storyboard.SetTarget(FormTranslateX, ForegroundControl);
      story.Children.Add(FormTranslateX);
      return story; 
    }
#endregion 

#region 演出タイプ：呼び出し演出
    /// <summary>
    /// ズーム演出の動画を生成する。
    /// </summary>
    /// <param name="DurationSecond">演出時間[秒]</param>
    /// <param name="ForegroundControl">フォアグラウンドのコントロール。（透過処理をかけるコントロール）</param>
    /// <param name="BackgroundControl">バックグラウンドのコントロール（切り替え演出処理を行う際の親コントロール）</param>
    /// <returns>ズーム演出の動画。</returns>
    static Storyboard CreateZoomTransition(double DurationSecond, FrameworkElement ForegroundControl, FrameworkElement BackgroundControl, double EffectInInterval, double EffectOutInterval)
    {
      // The foreground shrinks from 1.5 to 1 on both axes across the whole duration. It also fades
      // in over EffectInInterval and fades out over EffectOutInterval at the end.
      Storyboard story = new Storyboard();
      Duration time = new Duration(TimeSpan.FromSeconds(DurationSecond));

      //開始サイズ
      double dbFormScaleX = 1.5;
      double dbFormScaleY = 1.5;
      //終了時のサイズ
      double dbFormScaleXEnd = 1;
      double dbFormScaleYEnd = 1;

      double dbFormOpacity = 0;
      double dbFormOpacityEnd = 1;

      DoubleAnimation FormScaleX = new DoubleAnimation(dbFormScaleX, dbFormScaleXEnd, time);
      // Clone copies From, To and Duration, so the Y animation follows the same 1.5 to 1 curve; it
      // is then pointed at ScaleY instead of ScaleX.
      DoubleAnimation FormScaleY = FormScaleX.Clone();
      // With DurationSecond 2 and both intervals 0.4, opacity rises 0 to 1 by 0.4 s, stays at 1,
      // then falls 1 to 0 from 1.6 s to 2 s. Meanwhile the scale is 1.1 at 1.6 s and reaches 1 at
      // 2 s.
      DoubleAnimation FormOpacityIn  = new DoubleAnimation( dbFormOpacity, dbFormOpacityEnd, new Duration( TimeSpan.FromSeconds( EffectInInterval )));
      DoubleAnimation FormOpacityOut = new DoubleAnimation( dbFormOpacityEnd, dbFormOpacity, new Duration(TimeSpan.FromSeconds(EffectOutInterval)));
      FormOpacityIn.BeginTime = TimeSpan.FromSeconds(0);
      FormOpacityOut.BeginTime = TimeSpan.FromSeconds(DurationSecond-EffectOutInterval);
      Storyboard.SetTargetProperty(FormScaleX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleX)"));
      Storyboard.SetTargetProperty(FormScaleY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleY)"));
      Storyboard.SetTargetProperty(FormOpacityIn, new PropertyPath("(UIElement.Opacity)"));
      Storyboard.SetTargetProperty(FormOpacityOut, new PropertyPath("(UIElement.Opacity)"));
      Storyboard.SetTargetName(FormScaleX, ForegroundControl.Name);
      Storyboard.SetTargetName(FormScaleY, ForegroundControl.Name);
      Storyboard.SetTargetName(FormOpacityIn, ForegroundControl.Name);
      Storyboard.SetTargetName(FormOpacityOut, ForegroundControl.Name);
      Storyboard.SetTarget(FormScaleX, ForegroundControl );
      Storyboard.SetTarget(FormScaleY, ForegroundControl );
      Storyboard.SetTarget(FormOpacityIn, ForegroundControl );
      Storyboard.SetTarget(FormOpacityOut, ForegroundControl );
      story.Duration = time;
      story.Children.Add(FormScaleX);
      story.Children.Add(FormScaleY);
      story.Children.Add(FormOpacityIn);
      story.Children.Add(FormOpacityOut);


      ///※左上原点でスケーリングしているため、translateは不要になった
      ///※何も考えず使うと潜在的バグの素
      DoubleAnimation FormTranslateX = new DoubleAnimation(0, 0, time);
      DoubleAnimation FormTranslateY = new DoubleAnimation(0, 0, time);
      Storyboard.SetTargetProperty(FormTranslateX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.X)"));
      Storyboard.SetTargetProperty(FormTranslateY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.Y)"));
      Storyboard.SetTargetName(FormTranslateX, ForegroundControl.Name);
      Storyboard.SetTargetName(FormTranslateY, ForegroundControl.Name);
      Storyboard.SetTarget(FormTranslateX, ForegroundControl );
      Storyboard.SetTarget(FormTranslateY, ForegroundControl );
      story.Children.Add(FormTranslateX);
      story.Children.Add(FormTranslateY);
      return story; 
    }
#endregion 

#region 演出タイプ：ランダム移動
    /// <summary>
    /// 移動演出の動画を生成する。
    /// </summary>
    /// <param name="DurationSecond">演出時間[秒]</param>
    /// <param name="ForegroundControl">フォアグラウンドのコントロール。（透過処理をかけるコントロール）</param>
    /// <param name="BackgroundControl">バックグラウンドのコントロール（切り替え演出処理を行う際の親コントロール）</param>
    /// <returns>移動演出の動画。</returns>
    static Storyboard CreateMoveTransition(double DurationSecond, FrameworkElement ForegroundControl, FrameworkElement BackgroundControl, double EffectInInterval, double EffectOutInterval)
    {
      // Picks one of four diagonal paths at random for the translate offset, while the element
      // stays scaled to 2 and fades in and out.
      Storyboard story = new Storyboard();

      // コントロールの初期位置
      Random rndSrc = new Random((int)DateTime.Now.Millisecond);
      int cycle = 4;
      System.Windows.Point StartSizePoint = default(System.Windows.Point),
                           EndSizePoint = default(System.Windows.Point);

      // Next(4) returns 0 to 3, and the default branch covers 3. Each case moves between the
      // points (25,25) and (50,50), or between (50,25) and (25,50), in one direction, so both
      // offsets change by 25. For example, result 2 moves the element from (50,25) to (25,50).
      switch (rndSrc.Next(cycle))
      {
        case 0: StartSizePoint.X = 25;
                StartSizePoint.Y = 25;
                EndSizePoint.X = 50;
                EndSizePoint.Y = 50;
                break;
        case 1: StartSizePoint.X = 50;
                StartSizePoint.Y = 50;
                EndSizePoint.X = 25;
                EndSizePoint.Y = 25;
                break;
        case 2: StartSizePoint.X = 50;
                StartSizePoint.Y = 25;
                EndSizePoint.X = 25;
                EndSizePoint.Y = 50;
                break;
        default: StartSizePoint.X = 25;
                 StartSizePoint.Y = 50;
                 EndSizePoint.X = 50;
                 EndSizePoint.Y = 25;
                 break;
      }

      // その他の初期値。
      double dbOpacity = 1;
      double dbOpacityStart = 0;
      double dbFormScaleX = 2;
      double dbFormScaleY = 2;

      Duration duration = new Duration(TimeSpan.FromSeconds(DurationSecond));
      // Both axes move linearly across the full DurationSecond, so the element drifts for the
      // whole run rather than only during the entry interval.
      DoubleAnimation FormTranslateStartX = new DoubleAnimation(StartSizePoint.X, EndSizePoint.X, duration);
      DoubleAnimation FormTranslateStartY = new DoubleAnimation(StartSizePoint.Y, EndSizePoint.Y, duration);

      Storyboard.SetTargetProperty(FormTranslateStartX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.X)"));
      Storyboard.SetTargetProperty(FormTranslateStartY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.Y)"));
      Storyboard.SetTargetName(FormTranslateStartX, ForegroundControl.Name);
      Storyboard.SetTargetName(FormTranslateStartY, ForegroundControl.Name);
      Storyboard.SetTarget(FormTranslateStartX, ForegroundControl);
      Storyboard.SetTarget(FormTranslateStartY, ForegroundControl);
      story.Children.Add(FormTranslateStartX);
      story.Children.Add(FormTranslateStartY);

      DoubleAnimation FormOpacityIn  = new DoubleAnimation(dbOpacityStart, dbOpacity, new Duration(TimeSpan.FromSeconds(EffectInInterval)));
      DoubleAnimation FormOpacityOut = new DoubleAnimation( dbOpacity, dbOpacityStart, new Duration(TimeSpan.FromSeconds(EffectOutInterval)));
      FormOpacityIn.BeginTime = TimeSpan.FromSeconds(0);
      // The fade-out is timed to end together with the storyboard, following the same rule as the
      // fade and zoom builders.
      FormOpacityOut.BeginTime = TimeSpan.FromSeconds(DurationSecond- EffectOutInterval);

      // From is dbFormScaleX and To is dbFormScaleY, both 2, so this holds the element at twice
      // its size for the whole run instead of animating the scale.
      DoubleAnimation FormScaleX = new DoubleAnimation(dbFormScaleX, dbFormScaleY, duration);
      DoubleAnimation FormScaleY = FormScaleX.Clone();
      Storyboard.SetTargetProperty(FormScaleX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleX)"));
      Storyboard.SetTargetProperty(FormScaleY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleY)"));
      Storyboard.SetTargetProperty(FormOpacityIn, new PropertyPath("(UIElement.Opacity)"));
      Storyboard.SetTargetProperty(FormOpacityOut, new PropertyPath("(UIElement.Opacity)"));
      Storyboard.SetTargetName(FormScaleX, ForegroundControl.Name);
      Storyboard.SetTargetName(FormScaleY, ForegroundControl.Name);
      Storyboard.SetTargetName(FormOpacityIn, ForegroundControl.Name);
      Storyboard.SetTargetName(FormOpacityOut, ForegroundControl.Name);
      Storyboard.SetTarget(FormScaleX, ForegroundControl);
      Storyboard.SetTarget(FormScaleY, ForegroundControl);
      Storyboard.SetTarget(FormOpacityIn, ForegroundControl);
      Storyboard.SetTarget(FormOpacityOut, ForegroundControl );
      story.Duration = duration;
      story.Children.Add(FormScaleX);
      story.Children.Add(FormScaleY);
      story.Children.Add(FormOpacityIn);
      story.Children.Add(FormOpacityOut);
      return story; 
    }
#endregion 

#region 演出タイプ：提案表示
    /// <summary>
    /// 大きなフォームから小さなフォームに変化するの動画を生成する。
    /// </summary>
    /// <param name="DurationSecond">演出時間[秒]</param>
    /// <param name="ForegroundControl">フォアグラウンドのコントロール。（透過処理をかけるコントロール）</param>
    /// <param name="BackgroundControl">バックグラウンドのコントロール（切り替え演出処理を行う際の親コントロール）</param>
    /// <returns>大きなフォームから小さなフォームに変化するの動画。</returns>
    static Storyboard CreateResultTransition(double DurationSecond, FrameworkElement ForegroundControl,FrameworkElement BackgroundControl ,  double EffectInInterval, double EffectOutInterval)
    {
      // The foreground shrinks to zero size and fades out over EffectInInterval, while the
      // background zooms from 1.5 down to 1 over the same interval. The rest of the time up to
      // DurationSecond only keeps those end values.
      Storyboard story = new Storyboard();
 
      //表面フォームの初期位置と終了時の位置
      double dbFormOpacity = 1;
      double dbFormOpacityEnd = 0;
      double dbFormScaleX = 1;
      double dbFormScaleY = 1;

      double dbFormScaleXEnd = 0;
      double dbFormScaleYEnd = 0;

      Duration duration = new Duration(TimeSpan.FromSeconds(DurationSecond));
      // Despite its name, DurationEnd is built from EffectInInterval, and the foreground shrink,
      // its fade and the background zoom all share it, so they finish together. With 0.6, at 0.3 s
      // the foreground is at scale 0.5 and opacity 0.5, and the background is at scale 1.25.
      Duration DurationEnd = new Duration(TimeSpan.FromSeconds(EffectInInterval));
      DoubleAnimation FormOpacity       = new DoubleAnimation(dbFormOpacity, dbFormOpacityEnd, DurationEnd);
      DoubleAnimation FormScaleXStart   = new DoubleAnimation(dbFormScaleX, dbFormScaleXEnd, DurationEnd);
      DoubleAnimation FormScaleYStart   = new DoubleAnimation(dbFormScaleY, dbFormScaleYEnd, DurationEnd);


      // No BeginTime is set on these three animations, so they start at the default of time zero.
      Storyboard.SetTargetProperty(FormScaleXStart, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleX)"));
      Storyboard.SetTargetProperty(FormScaleYStart, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleY)"));
      Storyboard.SetTargetProperty(FormOpacity, new PropertyPath("(UIElement.Opacity)"));
      Storyboard.SetTargetName(FormScaleXStart, ForegroundControl.Name);
      Storyboard.SetTargetName(FormScaleYStart, ForegroundControl.Name);
      Storyboard.SetTargetName(FormOpacity, ForegroundControl.Name);
      Storyboard.SetTarget(FormScaleXStart, ForegroundControl );
      Storyboard.SetTarget(FormScaleYStart, ForegroundControl );
      Storyboard.SetTarget(FormOpacity, ForegroundControl );

      story.Children.Add(FormScaleXStart);
      story.Children.Add(FormScaleYStart);
      story.Children.Add(FormOpacity);

      ///※左上原点でスケーリングしているため、translateは不要になった
      ///※何も考えず使うと潜在的バグの素
      DoubleAnimation FormTranslateX = new DoubleAnimation(0, 0, duration);
      DoubleAnimation FormTranslateY = new DoubleAnimation(0, 0, duration);
      Storyboard.SetTarget(FormTranslateX, ForegroundControl );
      Storyboard.SetTarget(FormTranslateY, ForegroundControl );
      Storyboard.SetTargetProperty(FormTranslateX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.X)"));
      Storyboard.SetTargetProperty(FormTranslateY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(TranslateTransform.Y)"));
      Storyboard.SetTargetName(FormTranslateX, ForegroundControl.Name);
      Storyboard.SetTargetName(FormTranslateY, ForegroundControl.Name);
      story.Children.Add(FormTranslateX);
      story.Children.Add(FormTranslateY);

      ///※バックグラウンドのズームイン演出
      double BgFormScaleX = 1.5;
      double BgFormScaleY = 1.5;
      double BgFormScaleXEnd = 1;
      double BgFormScaleYEnd = 1;

      DoubleAnimation BgFormSizeScaleX = new DoubleAnimation(BgFormScaleX, BgFormScaleXEnd, DurationEnd);
      DoubleAnimation BgFormSizeScaleY = new DoubleAnimation(BgFormScaleY, BgFormScaleYEnd, DurationEnd);

      Storyboard.SetTargetProperty(BgFormSizeScaleX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleX)"));
      Storyboard.SetTargetProperty(BgFormSizeScaleY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(ScaleTransform.ScaleY)"));
      // These two animations target BackgroundControl, and no other animation in this class does;
      // everything else in this storyboard acts on the foreground.
      Storyboard.SetTargetName(BgFormSizeScaleX, BackgroundControl.Name);
      Storyboard.SetTargetName(BgFormSizeScaleY, BackgroundControl.Name);
      Storyboard.SetTarget(BgFormSizeScaleX, BackgroundControl );
      Storyboard.SetTarget(BgFormSizeScaleY, BackgroundControl );

      story.Children.Add(BgFormSizeScaleX);
      story.Children.Add(BgFormSizeScaleY);
      // Duration is assigned after the children are added. This is fine because the storyboard has
      // not begun and reads its length only when it starts.
      story.Duration = duration;
      return story; 
    }
#endregion

#region 演出タイプ：画面黒出力
		/// <summary>
		/// 黒で入ってくる演出の動画を生成する。
		/// </summary>
		/// <param name="DurationSecond">演出時間[秒]</param>
		/// <param name="ForegroundControl">フォアグラウンドのコントロール。（黒にするコントロール）</param>
		/// <param name="BackgroundControl">バックグラウンドのコントロール。</param>
		/// <returns>黒で入ってくる演出の動画。</returns>
		static Storyboard CreateBlackTransition(double DurationSecond, FrameworkElement ForegroundControl, FrameworkElement BackgroundControl, double EffectInInterval, double EffectOutInterval)
		{
			// Only the foreground's opacity changes: it goes from 0 to 1 over EffectInInterval and
			// then holds at 1 until DurationSecond. With the default HoldEnd fill behavior, the
			// element stays opaque after the storyboard ends.
			Storyboard story = new Storyboard();

			//黒の初期位置と終了時の位置
			double dbFormOpacity = 0;
			double dbFormOpacityEnd = 1;

			Duration time = new Duration(TimeSpan.FromSeconds(DurationSecond));
			// With DurationSecond 2 and EffectInInterval 0.5, opacity reaches 1 at 0.5 s, and the
			// storyboard keeps running until 2 s.
			Duration DurationEnd = new Duration(TimeSpan.FromSeconds(EffectInInterval));
			DoubleAnimation FormOpacityIn = new DoubleAnimation(dbFormOpacity, dbFormOpacityEnd, DurationEnd);
			FormOpacityIn.BeginTime = TimeSpan.FromSeconds(0);

			// Only Opacity is targeted, so unlike the other builders this one does not need a
			// TransformGroup on the element.
			Storyboard.SetTargetProperty(FormOpacityIn, new PropertyPath("(UIElement.Opacity)"));
			Storyboard.SetTargetName(FormOpacityIn, ForegroundControl.Name);
			Storyboard.SetTarget(FormOpacityIn, ForegroundControl);
			story.Children.Add(FormOpacityIn);
			story.Duration = time;
			return story;
		}
#endregion

  }
}
